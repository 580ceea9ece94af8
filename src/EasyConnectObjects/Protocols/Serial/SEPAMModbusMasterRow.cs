/*
 * Builds and maintains one configuration row of named parameters for the SEPAM_Modbus_Master
 * protocol. A row is either a profile row, whose BasicType is NULL and which has no OFFSET column,
 * or a mapped row that points at a source row and claims a range of offsets in that source's
 * offsetValTable for its station. Each constructor sets the row's identity and then calls
 * InitRowColIndexTable followed by InitializeParameters. That order matters because every
 * parameter reads its grid column from the index table, and the OFFSET default reads mapFromRow
 * and parentStation. Save gives a new row its key, parent and name, and the mapped overload also
 * reserves offsets. ModifyParameter cascades a changed object type, function type, format or
 * command type into the enabled state and defaults of the dependent parameters.
 * FillImportingRowValues applies the same rules to a row of imported strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parameters is filled once per instance by InitializeParameters, keyed by the strings also
    /// used in rowColIndexTable, and every method looks parameters up by those keys.
    /// </summary>
    class SEPAMModbusMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column position, which is read into
        /// Parameter.RowColIndex. DIAG and Gpc are given -1 instead of a column position.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source row that a mapped row points at. Only the mapped-row constructor sets it, so it
        /// stays null for profile rows.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Highest offset the source row allows, which is the source's NPOINTS minus one. It is set
        /// when OFFSET is built and recomputed on each mapped Save.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Parent station number as an int. It is the key into mapFromRow.offsetValTable and is
        /// only assigned when the OFFSET parameter is built.
        /// </summary>
        int stationNo;
        /// <summary>
        /// Offsets this row reserved in the source row's table for its station. It stays null until
        /// the first non-modify mapped Save succeeds, and it is replaced by the result of
        /// MoveMappedOffsets on later modifies.
        /// </summary>
        List<int> claimedOffsets;

        Station parentStation;
        /// <summary>
        /// Row number supplied to the mapped-row constructor. A value of 0 means none was given,
        /// and the OFFSET default then comes from getNextOffsetValue.
        /// </summary>
        int mRowNum = 0;

        /// <summary>
        /// Profile-row constructor. BasicType is set to NULL before the index table is built, so
        /// the OFFSET column is left out and the OFFSET parameter is never created.
        /// </summary>
        public SEPAMModbusMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("SEPAM_Modbus_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("SEPAM_Modbus_Master");
            this.BasicType = EasyConnect.GlobalData.BasicTypes.NULL;
            this.IsProfileRow = true;
            this.IsDiagPoint = isDiagPoint;
            this.ElementType = GlobalData.ElementType.ProfileRow;
            this.parentStation = pStation;
            // The index table must exist before InitializeParameters, because each parameter reads
            // rowColIndexTable[param.Key] and a missing key would throw.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Mapped-row constructor. A non-NULL basicType adds the OFFSET column and parameter, and
        /// IsDiagPoint is fixed to false.
        /// </summary>
        public SEPAMModbusMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("SEPAM_Modbus_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("SEPAM_Modbus_Master");
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            // mapFromRow, parentStation and mRowNum must be assigned before InitializeParameters,
            // which reads all three to work out the OFFSET range and default.
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Initialize row column index 
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Columns are numbered in insertion order. A profile row gets OT 0, FT 1, Format 2,
            // Start 3, NPOINTS 4 and so on through Comments 13. A mapped row inserts OFFSET at 4,
            // which shifts NPOINTS to 5 and Comments to 14.
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("OT", index++);
            rowColIndexTable.Add("FT", index++);
            rowColIndexTable.Add("Format", index++);
            rowColIndexTable.Add("Start", index++);
            // Uses the same BasicType test as InitializeParameters, so the OFFSET column and the
            // OFFSET parameter either both exist or are both absent.
            if (!(this.BasicType == GlobalData.BasicTypes.NULL))
            {
                rowColIndexTable.Add("OFFSET", index++);
            }
            rowColIndexTable.Add("NPOINTS", index++);
            rowColIndexTable.Add("PC", index++);
            rowColIndexTable.Add("STRTBIT", index++);
            rowColIndexTable.Add("SCALE", index++);
            rowColIndexTable.Add("DBAND", index++);
            rowColIndexTable.Add("EVENT", index++);
            rowColIndexTable.Add("SELREQ", index++);
            rowColIndexTable.Add("COMMTYPE", index++);
            rowColIndexTable.Add("COMMPULSETIME", index++);
            rowColIndexTable.Add("Comments", index++);
            // DIAG and Gpc are kept in the table so their RowColIndex lookups succeed, but -1
            // gives them no column position.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
        }

        /// <summary>
        /// Initialize row parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Each parameter is created with an empty value and added under its key. XmlIndex
            // numbers 0 to 15 stay fixed whether or not OFFSET is present, and OFFSET itself gets
            // no XmlIndex or XmlNodeName.
            Parameter param = new Parameter();

            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // A profile row offers the full object type list, while a mapped row only offers the
            // types matching its BasicType.
            param.DisplayList = this.IsProfileRow ?
                SEPAMModbusMasterRowDataType.GetObjectTypeList():
                SEPAMModbusMasterRowDataType.GetObjectTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Format";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Start Address is bounded to 0–65535 through a TextBoxRange in the display list.
            param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = param.CellValue;
            // Start, NPOINTS and STRTBIT carry the XML attribute Type with the values key1, key2
            // and key3 respectively.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            if (!(this.BasicType == GlobalData.BasicTypes.NULL))
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
                // stationNo is captured here for mapped rows and later selects this station's list
                // in the source row's offsetValTable.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int maxValue;
                // The offset limit comes from the source row's point count. If the source has
                // NPOINTS 8, maxValue becomes 7 and offsets 0–7 are allowed. A source without
                // NPOINTS falls back to 1, so only offset 0 is allowed.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter temp = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxValue = Convert.ToInt32(temp.XmlInnerText);
                }
                else
                    maxValue = 1;
                maxValue--;

                maxOffsetValue = maxValue;

                param.IsHeading = false;
                param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(0, maxValue));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a supplied row number the offset is its distance from the source row:
                // mRowNum 12 and source RowNumber 10 give "2". Otherwise getNextOffsetValue picks
                // the value for this source and station.
                param.CellValue = param.XmlInnerText = (mRowNum != 0) ? Convert.ToString(mRowNum - this.mapFromRow.RowNumber) : Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                param.RowColIndex = rowColIndexTable[param.Key];
                this.Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Number of Points must be at least 1.
            param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // DIAG is not editable and starts with XmlInnerText "1". The diagnostic/non-diagnostic
            // branch at the end of this method decides whether it keeps that value.
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PC";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Polling cycle upper bound is 4294967295, the largest 32-bit unsigned value.
            param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling  Cycle (0 – 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "STRTBIT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // Start Bit offers the strings "1" through "16".
            for (int i = 1; i <= 16; i++)
                param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange(i.ToString()));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Bit";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // SCALE choices are plain strings whose display text is also the stored value.
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("100"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("0.1"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("0.01"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("0.001"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("0.0001"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.FLOATTEXTBOX;
            // Deadband uses a float text box bounded to 0–2147483648.
            param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0 - 2147483648)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // These ComboBoxRange entries pair a display text with a stored value, so
            // GetDisplayValue and GetXmlValue convert between them. For example, "Event and
            // Polling" is stored as "1".
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("Update by Polling", "0"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("Event and Polling", "1"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("Event Consume", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Update Method";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("Latch", "0"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("Pulse", "1"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("Copy from Slave", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Command Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMPULSETIME";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Pulse time (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 14;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            // Gpc is not editable here. Both Save overloads recompute it from OT, FT and Format.
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 15;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // A diagnostic point is preset as Single Indications read with Read Coil Status at
            // Start 65535 for one point, with DIAG and Gpc "1". Every other row gets DIAG XmlIndex
            // -1 and an empty DIAG value instead of the initial "1".
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Single Indications";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Single Indications";
                ((Parameter)Parameters["FT"]).CellValue = "Read Coil Status";
                ((Parameter)Parameters["FT"]).XmlInnerText = "Read Coil Status";
                ((Parameter)Parameters["Start"]).CellValue = "65535";
                ((Parameter)Parameters["Start"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)Parameters["Comments"]).CellValue = "Diagnostic Point Event";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Diagnostic Point Event";
                ((Parameter)Parameters["Gpc"]).CellValue = "1";
                ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";

            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
        }

        /// <summary>
        /// Save row instance, if modify is true this method will modify the existing instance according to the
        /// modified grid cell, if modify is false, this method will create a new row instance of Row
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="isModify">isModify</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // On modify, a row that already has mapped rows or children cannot move to a different
            // basic type. The check runs before BasicType is reassigned, so it compares the stored
            // type with the type derived from the current OT value, and it throws before anything
            // is changed.
            if (isModify)
            {
                //Check BasicType of the Row is Changed or not 
                if ((MappedRows.Count > 0 || ChildList.Count > 0)
                     && !BasicType.Equals(SEPAMModbusMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText)))
                {
                    //Can not change basic type because this row is mapping source.
                    throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
                }
            }

            Parameter paramOT = (Parameter)Parameters["OT"];
            Parameter paramFT = (Parameter)Parameters["FT"];
            Parameter paramFormat = (Parameter)Parameters["Format"];
            Parameter paramGpc = (Parameter)Parameters["Gpc"];
            // Gpc is recomputed on every save from the current OT, FT and Format values, so any
            // edit to those three is reflected here.
            paramGpc.XmlInnerText = SEPAMModbusMasterRowDataType.GetGpcNumber(paramOT.XmlInnerText, paramFT.XmlInnerText, paramFormat.XmlInnerText);
            // BasicType follows the saved object type and is updated only after the modify check
            // above has passed.
            this.BasicType = SEPAMModbusMasterRowDataType.GetBasicType(paramOT.XmlInnerText);

            // Only a first save generates an element key from the parent's device ID and links the
            // row into parent.ChildList. A modify keeps the existing key and parent.
            if (!isModify)
            {
                string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on both first save and modify. For example, rowNo
            // 5 gives the name "Row5".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Mapped-row save. The offset limit is read from the field this.mapFromRow, while
        /// registration uses the mapFromRow argument.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter paramOT = (Parameter)Parameters["OT"];
            Parameter paramFT = (Parameter)Parameters["FT"];
            Parameter paramFormat = (Parameter)Parameters["Format"];
            Parameter paramGpc = (Parameter)Parameters["Gpc"];
            paramGpc.XmlInnerText = SEPAMModbusMasterRowDataType.GetGpcNumber(paramOT.XmlInnerText, paramFT.XmlInnerText, paramFormat.XmlInnerText);
            this.BasicType = SEPAMModbusMasterRowDataType.GetBasicType(paramOT.XmlInnerText);


            // OFFSET exists only on rows built by the mapped-row constructor with a non-NULL
            // BasicType.
            Parameter paramOffset = (Parameter)Parameters["OFFSET"];
            Parameter paramNoPoints = (Parameter)Parameters["NPOINTS"];

            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                // The limit is recomputed because the source row's point count may have changed
                // since this row was constructed.
                maxOffsetValue = Convert.ToInt32(((Parameter)(this.mapFromRow.Parameters["NPOINTS"])).XmlInnerText) - 1;
            }

            // Offset and point count are parsed from the displayed cell values, not from
            // XmlInnerText.
            int offset = Convert.ToInt32(paramOffset.CellValue);

            // The last claimed offset must not pass the limit. With a source NPOINTS of 8 the
            // limit is 7, so offset 5 with 3 points ends at 7 and is accepted, while 4 points end
            // at 8 and throw.
            if ((offset + Convert.ToInt32(paramNoPoints.CellValue) - 1) <= maxOffsetValue)
            {
                // Offsets are reserved when the row is first saved. A modify re-checks them and
                // swaps its earlier ones for the new range.
                if (!isModify)
                {
                    // The row is linked into the parent and the source before the offsets are
                    // checked. Each conflict path below unlinks it again before throwing.
                    this.RowNumber = rowNo;
                    List<int> mOffList;
                    string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);
                    this.MapFrom = mapFromRow;



                    // A row not yet in the source's MappedRows is added to it, and its offsets are
                    // then claimed for this station.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {

                        mapFromRow.MappedRows.Add(this);
                        // The first row mapped for this station creates the station's list with
                        // offset through offset + NPOINTS - 1, without any conflict check.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            mOffList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(paramNoPoints.CellValue) + offset; i++)
                            {
                                mOffList.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, mOffList);
                        }
                        else
                        {
                            // Each new offset is checked against those already claimed for the
                            // station, and the list is only extended after the whole range passes.
                            // For example, with {0,1,2} claimed, offset 2 with 2 points hits 2 and
                            // throws, leaving the table unchanged.
                            mOffList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(paramNoPoints.CellValue) + offset; i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    //Show Error
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                    mOffList.Add(i);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(mOffList);
                        }
                    }
                    else
                    {
                        // A row already present in MappedRows goes through the same conflict
                        // check, indexing the station's list directly. On conflict it is also
                        // removed from MappedRows.
                        mOffList = new List<int>();
                        for (int i = offset; i < Convert.ToInt32(paramNoPoints.CellValue) + offset; i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                //Show Error
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                                mOffList.Add(i);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(mOffList);
                    }
                    // The reserved range is remembered so that a later modify can hand it to
                    // MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = offset; i < Convert.ToInt32(paramNoPoints.CellValue) + offset; i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // A modify with an earlier claim passes the old offsets, the new start and the
                    // exclusive end offset + NPOINTS, and keeps the returned list. If there is no
                    // earlier claim or no entry for this station, nothing is reserved.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offset, Convert.ToInt32(paramNoPoints.CellValue) + offset);
                }
            }
            else
            {
                //show error
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// This method is used to modify parameters corresponding to other parameters
        /// </summary>
        /// <param name="param">The parameter that is to be modified</param>
        /// <param name="newXmlValue">new value of the parameter</param>
        /// <param name="changedParamList">List of parameters changed</param>
        /// <param name="mode">modification mode</param>
        /// <returns>true if modification is successful</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Every branch appends to this list the parameters whose value or enabled state it
            // touched, and the list is returned through the out parameter.
            changedParamList = new List<Parameter>();
            string oldXmlValue = string.Empty;

            // Logic-related keys are delegated to the inherited helper. Their new value is still
            // written below like that of any other key.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // A point-count change also affects the NAME parameter, but only when NAME is present.
            if (param.Key == "NPOINTS")
            {
                Parameter paramNAME = ((Parameter)Parameters["NAME"]);
                if (paramNAME != null)
                {
                    paramNAME.IsCellEnabled = true;
                    //if the mode is insert and it has no name, generate a default name
                    if (mode == UpdateType.INSERT)
                    {
                        // On insert, a row without a name gets a default name generated for the
                        // parent station.
                        if (string.IsNullOrEmpty(paramNAME.XmlInnerText))
                        {
                            paramNAME.CellValue = paramNAME.XmlInnerText = generateDefLogicName(parentStation);
                        }
                    }

                    // Outside LOAD and MODIFY, an empty old or new count is treated as "1" so that
                    // both convert to numbers. The name is then rewritten from the old and new
                    // counts: an empty old value and a new "4" call updateLogicName with 1 and 4.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(paramNAME.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        oldXmlValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        paramNAME.CellValue = paramNAME.XmlInnerText = updateLogicName(paramNAME.XmlInnerText, Convert.ToInt32(oldXmlValue), Convert.ToInt32(newXmlValue), parentStation);
                    }

                    changedParamList.Add(paramNAME);
                }
            }

            // The new value is written for every key before the cascades below, so those branches
            // read the already updated OT, FT, Format or COMMTYPE values.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            //When Basic Type is changed update the parameters related to basic type selection
            if (param.Key == "OT")
            {
                bool isCellEnable;
                Parameter paramOT = (Parameter)Parameters["OT"];
                Parameter paramFT = (Parameter)Parameters["FT"];
                Parameter paramFormat = (Parameter)Parameters["Format"];
                Parameter paramSTRTBIT = (Parameter)Parameters["STRTBIT"];
                Parameter paramSCALE = (Parameter)Parameters["SCALE"];
                Parameter paramDBAND = (Parameter)Parameters["DBAND"];
                Parameter paramPC = (Parameter)Parameters["PC"];
                Parameter paramEVENT = (Parameter)Parameters["EVENT"];
                Parameter paramSELREQ = (Parameter)Parameters["SELREQ"];
                Parameter paramCOMMTYPE = (Parameter)Parameters["COMMTYPE"];
                Parameter paramCOMMPULSETIME = (Parameter)Parameters["COMMPULSETIME"];

                paramFT.DisplayList = SEPAMModbusMasterRowDataType.GetFunctionTypeList(newXmlValue);

                paramFT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramFormat.IsCellEnabled = paramSCALE.IsCellEnabled = isCellEnable = true;

                paramPC.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = true;
                paramSELREQ.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = isCellEnable = true;
                paramCOMMPULSETIME.IsCellEnabled = isCellEnable = true;
                paramEVENT.IsCellEnabled = isCellEnable = true;

                //if not LOAD mode and ot is modified, reset xml index params 
                if (mode != UpdateType.LOAD)
                {
                    paramSTRTBIT.CellValue = paramSCALE.CellValue = paramPC.CellValue = paramDBAND.CellValue = paramCOMMTYPE.CellValue = paramCOMMPULSETIME.CellValue = paramFormat.CellValue = paramSELREQ.CellValue = paramEVENT.CellValue = paramDBAND.CellValue = paramFT.CellValue = paramEVENT.CellValue = string.Empty;
                    paramSTRTBIT.XmlInnerText = paramSCALE.XmlInnerText = paramPC.XmlInnerText = paramDBAND.XmlInnerText = paramCOMMTYPE.XmlInnerText = paramCOMMPULSETIME.XmlInnerText = paramFormat.XmlInnerText = paramSELREQ.XmlInnerText = paramEVENT.XmlInnerText = paramDBAND.XmlInnerText = paramFT.XmlInnerText = paramEVENT.XmlInnerText = string.Empty;
                }
                // Single Indications keep PC, Format, STRTBIT and EVENT editable. Outside LOAD
                // they default PC to "1000" and EVENT to "1", which displays as "Event and
                // Polling".
                if (paramOT.XmlInnerText == "Single Indications")
                {
                    paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramPC.XmlInnerText = "1000";
                        paramPC.CellValue = paramPC.GetDisplayValue(paramPC.XmlInnerText);
                        paramEVENT.XmlInnerText = "1";
                        paramEVENT.CellValue = paramEVENT.GetDisplayValue(paramEVENT.XmlInnerText);

                    }
                }
                else if (paramOT.XmlInnerText == "Double Indications")
                {
                    paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramEVENT.IsCellEnabled = isCellEnable = false;
                    paramDBAND.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramPC.XmlInnerText = "1000";
                        paramPC.CellValue = paramPC.GetDisplayValue(paramPC.XmlInnerText);
                    }
                }
                else if (paramOT.XmlInnerText == "Analog Inputs")
                {
                    paramSELREQ.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = isCellEnable = false;
                    paramSTRTBIT.IsCellEnabled = paramEVENT.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramPC.XmlInnerText = "1000";
                        paramPC.CellValue = paramPC.GetDisplayValue(paramPC.XmlInnerText);
                        paramDBAND.XmlInnerText = "0";
                        paramDBAND.CellValue = paramDBAND.GetDisplayValue(paramDBAND.XmlInnerText);
                    }
                }
                else if (paramOT.XmlInnerText == "Single Commands")
                {
                    paramFormat.IsCellEnabled = paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = isCellEnable = false;
                    paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = false;
                    paramCOMMPULSETIME.IsCellEnabled = paramEVENT.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramSELREQ.XmlInnerText = "0";
                        paramSELREQ.CellValue = paramSELREQ.GetDisplayValue(paramSELREQ.XmlInnerText);
                        paramCOMMTYPE.XmlInnerText = "0";
                        paramCOMMTYPE.CellValue = paramCOMMTYPE.GetDisplayValue(paramCOMMTYPE.XmlInnerText);

                    }
                }
                else if (paramOT.XmlInnerText == "Double Commands")
                {
                    paramFormat.IsCellEnabled = paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramEVENT.IsCellEnabled = isCellEnable = false;
                    paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = false;
                    paramCOMMTYPE.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramSELREQ.XmlInnerText = "0";
                        paramSELREQ.CellValue = paramSELREQ.GetDisplayValue(paramSELREQ.XmlInnerText);
                    }
                }
                else if (paramOT.XmlInnerText == "Analog Outputs")
                {
                    paramSCALE.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = isCellEnable = false;
                    paramPC.IsCellEnabled = false;
                    paramDBAND.IsCellEnabled = paramEVENT.IsCellEnabled = isCellEnable = false;
                    paramSTRTBIT.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramSELREQ.XmlInnerText = "0";
                        paramSELREQ.CellValue = paramSELREQ.GetDisplayValue(paramSELREQ.XmlInnerText);
                    }
                }
                // For profile rows, logic is enabled only for the four digital and analog basic
                // types, and their logic values are added to the changed list. Any other type
                // forces LOGICEN to "0", shown as "Disable", and the related logic parameters are
                // updated through modifyLogicParameters.
                if (IsProfileRow)
                {
                    BasicTypes mBasicType = SEPAMModbusMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter paramLOGICEN = (Parameter)Parameters["LOGICEN"];
                    switch (mBasicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            paramLOGICEN.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(mBasicType, this, mode));
                            break;
                        default:
                            paramLOGICEN.IsCellEnabled = false;
                            paramLOGICEN.CellValue = "Disable";
                            paramLOGICEN.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(paramLOGICEN, "0", this, mode));
                            break;
                    }
                    changedParamList.Add(paramLOGICEN);
                }

                // All dependents are reported, including those left unchanged, so the caller
                // receives every parameter this branch may have altered.
                changedParamList.Add(paramFT);
                changedParamList.Add(paramFormat);
                changedParamList.Add(paramSTRTBIT);
                changedParamList.Add(paramSCALE);
                changedParamList.Add(paramDBAND);
                changedParamList.Add(paramPC);
                changedParamList.Add(paramEVENT);
                changedParamList.Add(paramSELREQ);
                changedParamList.Add(paramCOMMTYPE);
                changedParamList.Add(paramCOMMPULSETIME);

            }

            // A new function type rebuilds the Format list for the current object type and
            // function type. The format's display text is re-derived against the new list before
            // it may be cleared.
            if (param.Key == "FT")
            {
                Parameter paramOT = (Parameter)Parameters["OT"];
                Parameter paramFT = (Parameter)Parameters["FT"];
                Parameter paramFormat = (Parameter)Parameters["Format"];
                Parameter paramSTRTBIT = (Parameter)Parameters["STRTBIT"];
                Parameter paramStart = (Parameter)Parameters["Start"];
                Parameter paramNPOINTS = (Parameter)Parameters["NPOINTS"];
                Parameter paramPC = (Parameter)Parameters["PC"];
                Parameter paramSCALE = (Parameter)Parameters["SCALE"];
                Parameter paramDBAND = (Parameter)Parameters["DBAND"];
                Parameter paramEVENT = (Parameter)Parameters["EVENT"];
                Parameter paramSELREQ = (Parameter)Parameters["SELREQ"];

                paramFormat.DisplayList = SEPAMModbusMasterRowDataType.GetFormatTypeList(paramOT.XmlInnerText, paramFT.XmlInnerText);
                paramFormat.CellValue = paramFormat.GetDisplayValue(paramFormat.XmlInnerText);

                bool isCellEnable = true;
                paramFormat.IsCellEnabled = paramSTRTBIT.IsCellEnabled = isCellEnable;
                paramStart.IsCellEnabled = paramNPOINTS.IsCellEnabled = paramPC.IsCellEnabled = isCellEnable = true;
                paramDBAND.IsCellEnabled = paramSCALE.IsCellEnabled = isCellEnable;
                paramSELREQ.IsCellEnabled = paramEVENT.IsCellEnabled = isCellEnable = true;



                // Outside LOAD, Format, STRTBIT, EVENT, Start and NPOINTS are cleared, because
                // their valid values depend on the function type.
                if (mode != UpdateType.LOAD)
                {
                    paramFormat.CellValue = paramFormat.XmlInnerText = paramSTRTBIT.CellValue = paramSTRTBIT.XmlInnerText = paramEVENT.CellValue = paramEVENT.XmlInnerText = paramStart.CellValue = paramStart.XmlInnerText = paramNPOINTS.CellValue = paramNPOINTS.XmlInnerText = string.Empty;

                }

                // The Single Indications cases must come before the generic coil/discrete case.
                // Otherwise Single Indications with Read Coil Status would fall into that case and
                // lose its editable EVENT and its "1" default.
                if ((paramOT.XmlInnerText == "Single Indications" && (paramFT.XmlInnerText == "Read Holding Register" || paramFT.XmlInnerText == "Read Input Register")))
                {
                    paramEVENT.IsCellEnabled = paramSCALE.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = false;
                    paramSELREQ.IsCellEnabled = isCellEnable = false;
                }
                else if (paramOT.XmlInnerText == "Single Indications" && paramFT.XmlInnerText == "Read Coil Status")
                {
                    paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramFormat.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramEVENT.XmlInnerText = "1";
                        paramEVENT.CellValue = paramEVENT.GetDisplayValue(paramEVENT.XmlInnerText);
                    }

                }
                else if (paramFT.XmlInnerText == "Read Coil Status" || paramFT.XmlInnerText == "Read Discrete Inputs")
                {
                    paramEVENT.IsCellEnabled = paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramDBAND.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramFormat.IsCellEnabled = isCellEnable = false;

                }

                else if (paramOT.XmlInnerText == "Analog Inputs")
                {
                    paramSELREQ.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = isCellEnable = false;

                }
                else if (paramOT.XmlInnerText == "Analog Outputs")
                {
                    paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = false;
                    paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = isCellEnable = false;
                }
                else if (paramOT.XmlInnerText == "Single Commands")
                {
                    paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = isCellEnable = false;
                    paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = isCellEnable = false;

                    Parameter paramCOMMTYPE = (Parameter)Parameters["COMMTYPE"];
                    Parameter paramCOMMPULSETIME = (Parameter)Parameters["COMMPULSETIME"];
                    paramCOMMTYPE.IsCellEnabled = true;

                    if (paramFT.XmlInnerText == "Write Single Register")
                    {
                        paramCOMMPULSETIME.XmlInnerText = paramCOMMTYPE.XmlInnerText = string.Empty;
                        paramCOMMPULSETIME.CellValue = paramCOMMTYPE.CellValue = string.Empty;

                        paramCOMMTYPE.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = false;
                        paramFormat.IsCellEnabled = paramSTRTBIT.IsCellEnabled = true;

                    }
                    else
                    {
                        paramCOMMTYPE.IsCellEnabled = true;
                        paramFormat.IsCellEnabled = false;
                        // During LOAD the pulse time is editable only when the loaded COMMTYPE is
                        // "1", which is Pulse. Outside LOAD, COMMTYPE is reset to "0", which is
                        // Latch.
                        if (mode == UpdateType.LOAD)
                        {
                            if (paramCOMMTYPE.XmlInnerText.CompareTo("1")!=0)
                            {

                                paramCOMMPULSETIME.IsCellEnabled = false;
                            }
                            else
                            {
                                paramCOMMPULSETIME.IsCellEnabled = true;
                            }

                        }
                        if (mode != UpdateType.LOAD)
                        {
                            paramCOMMTYPE.XmlInnerText = "0";
                            paramCOMMTYPE.CellValue = paramCOMMTYPE.GetDisplayValue(paramCOMMTYPE.XmlInnerText);

                        }
                    }

                    // COMMTYPE and the pulse time are reported only in the Single Commands branch,
                    // the only one here that changes them.
                    changedParamList.Add(paramCOMMTYPE);
                    changedParamList.Add(paramCOMMPULSETIME);
                }

                else if (paramOT.XmlInnerText == "Double Commands")
                {
                    paramFormat.IsCellEnabled = paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = isCellEnable = false;
                    paramDBAND.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = isCellEnable = false;
                }

                changedParamList.Add(paramSTRTBIT);
                changedParamList.Add(paramNPOINTS);
                changedParamList.Add(paramPC);
                changedParamList.Add(paramSCALE);
                changedParamList.Add(paramDBAND);
                changedParamList.Add(paramEVENT);
                changedParamList.Add(paramSELREQ);
                changedParamList.Add(paramFormat);
                changedParamList.Add(paramStart);


            }

            // A new format enables STRTBIT and SCALE, clears both outside LOAD, and then narrows
            // them by format and object type.
            if (param.Key == "Format")
            {
                Parameter paramFormat = (Parameter)Parameters["Format"];
                Parameter paramSTRTBIT = (Parameter)Parameters["STRTBIT"];
                Parameter paramSCALE = (Parameter)Parameters["SCALE"];

                paramSTRTBIT.IsCellEnabled = paramSCALE.IsCellEnabled = true;

                if (mode != UpdateType.LOAD)
                {
                    paramSTRTBIT.CellValue = paramSCALE.CellValue = string.Empty;
                    paramSTRTBIT.XmlInnerText = paramSCALE.XmlInnerText = string.Empty;
                }

                // The two formats that take bits from a register disable SCALE and, outside LOAD,
                // start at bit "1".
                if ((paramFormat.XmlInnerText == "Single Register to be mapped to SI" || paramFormat.XmlInnerText == "Register mapped to 16 Single Commands"))
                {
                    paramSCALE.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramSTRTBIT.XmlInnerText = "1";
                        paramSTRTBIT.CellValue = paramSTRTBIT.GetDisplayValue(paramSTRTBIT.XmlInnerText);
                    }

                }


                else if (((Parameter)Parameters["OT"]).XmlInnerText == "Analog Outputs")
                {
                    paramSTRTBIT.IsCellEnabled = paramSCALE.IsCellEnabled = false;

                }
                else if (((Parameter)Parameters["OT"]).XmlInnerText == "Analog Inputs")
                {
                    paramSTRTBIT.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramSCALE.XmlInnerText = "1";
                        paramSCALE.CellValue = paramSCALE.GetDisplayValue(paramSCALE.XmlInnerText);
                    }
                }

                changedParamList.Add(paramSCALE);
                changedParamList.Add(paramSTRTBIT);
            }

            // The pulse time applies only to COMMTYPE "1", which is Pulse. Choosing Pulse outside
            // LOAD presets it to "1000", and any other command type disables it after it has been
            // cleared.
            if (param.Key == "COMMTYPE")
            {
                Parameter paramCOMMTYPE = (Parameter)Parameters["COMMTYPE"];
                Parameter paramCOMMPULSETIME = (Parameter)Parameters["COMMPULSETIME"];

                paramCOMMPULSETIME.IsCellEnabled = true;
                if (mode != UpdateType.LOAD) paramCOMMPULSETIME.CellValue = paramCOMMPULSETIME.XmlInnerText = string.Empty;
                if (paramCOMMTYPE.XmlInnerText.CompareTo("1")!=0)
                {

                    paramCOMMPULSETIME.IsCellEnabled = false;
                }
                else
                {
                    if (mode != UpdateType.LOAD)
                    {
                        paramCOMMPULSETIME.CellValue = "1000";
                        paramCOMMPULSETIME.XmlInnerText = "1000";
                    }
                }
                changedParamList.Add(paramCOMMPULSETIME);
            }

            // Returns true on every path that does not throw.
            return true;
        }

        /// <summary>
        /// Fill Import Row Values
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            //Get paramter from targetted Row object
            Parameter paramOT = (Parameter)obj.Parameters["OT"];
            // Fills the target row obj from one imported row of strings. Index 0 is the row number
            // used in messages, indexes 1–14 follow the grid columns from OT to Comments, and
            // index 16 is the name. Index 15 is not read.
            Parameter paramFT = (Parameter)obj.Parameters["FT"];
            Parameter paramFormat = (Parameter)obj.Parameters["Format"];
            Parameter paramStart = (Parameter)obj.Parameters["Start"];
            Parameter paramNPOINTS = (Parameter)obj.Parameters["NPOINTS"];
            Parameter paramPC = (Parameter)obj.Parameters["PC"];
            Parameter paramSTRTBIT = (Parameter)obj.Parameters["STRTBIT"];
            Parameter paramSCALE = (Parameter)obj.Parameters["SCALE"];
            Parameter paramDBAND = (Parameter)obj.Parameters["DBAND"];
            Parameter paramEVENT = (Parameter)obj.Parameters["EVENT"];
            Parameter paramSELREQ = (Parameter)obj.Parameters["SELREQ"];
            Parameter paramCOMMTYPE = (Parameter)obj.Parameters["COMMTYPE"];
            Parameter paramCOMMPULSETIME = (Parameter)obj.Parameters["COMMPULSETIME"];
            Parameter paramComments = (Parameter)obj.Parameters["Comments"];

            // The imported text is the display value, and GetXmlValue turns it into the stored
            // value. IsValidParameter is given the row number so it can refer to the row.
            paramOT.CellValue = Convert.ToString(rowItem[1]);
            paramOT.XmlInnerText = paramOT.GetXmlValue(paramOT.CellValue);
            //Check whether the paramter is valid
            IsValidParameter(paramOT, rowItem[0]);

            // The function type list must be set from the object type before GetXmlValue, so the
            // imported FT text is matched against the right list.
            paramFT.DisplayList = SEPAMModbusMasterRowDataType.GetFunctionTypeList(paramOT.XmlInnerText);
            paramFT.CellValue = Convert.ToString(rowItem[2]);
            paramFT.XmlInnerText = paramFT.GetXmlValue(paramFT.CellValue);
            //Check whether the paramter is valid
            IsValidParameter(paramFT, rowItem[0]);

            // Coil-based combinations disable Format, and the Format column is then skipped. The
            // check uses the enabled state the target row already has, so a Format that starts
            // disabled is skipped as well.
            if (paramOT.XmlInnerText == "Single Commands" && paramFT.XmlInnerText == "Write Single Coil" ||
                (paramOT.XmlInnerText == "Double Commands" && paramFT.XmlInnerText == "Write Multiple Coils" ||
                (((paramOT.XmlInnerText == "Single Indications" || paramOT.XmlInnerText == "Double Indications") && (paramFT.XmlInnerText == "Read Coil Status" || paramFT.XmlInnerText == "Read Discrete Inputs")))))
            {
                paramFormat.IsCellEnabled = false;
            }
            if (paramFormat.IsCellEnabled)
            {
                paramFormat.DisplayList = SEPAMModbusMasterRowDataType.GetFormatTypeList(paramOT.XmlInnerText, paramFT.XmlInnerText);
                paramFormat.CellValue = Convert.ToString(rowItem[3]);
                paramFormat.XmlInnerText = paramFormat.GetXmlValue(paramFormat.CellValue);
                //Check whether the paramter is valid
                IsValidParameter(paramFormat, rowItem[0]);

                // Same format rules as the Format branch of ModifyParameter, applied without
                // clearing or setting defaults.
                if (paramFormat.XmlInnerText == "Single Register to be mapped to SI" || paramFormat.XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    paramSCALE.IsCellEnabled = false;
                }
                else if (paramOT.XmlInnerText == "Analog Outputs")
                {
                    paramSTRTBIT.IsCellEnabled = paramSCALE.IsCellEnabled = false;

                }
                else if (paramOT.XmlInnerText == "Analog Inputs")
                {
                    paramSTRTBIT.IsCellEnabled = false;
                }
            }

            // Sets the enabled state per object type and function type pair, in line with the
            // ModifyParameter rules. A pair not listed here leaves the flags as they already were
            // on the target row.
            if (paramOT.XmlInnerText == "Single Indications" && paramFT.XmlInnerText == "Read Coil Status")
            {
                paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }
            else if ((paramOT.XmlInnerText == "Single Indications" && paramFT.XmlInnerText == "Read Discrete Inputs") ||
                (paramOT.XmlInnerText == "Double Indications" && (paramFT.XmlInnerText == "Read Coil Status" || paramFT.XmlInnerText == "Read Discrete Inputs")))
            {
                paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Single Indications" && (paramFT.XmlInnerText == "Read Holding Register" || paramFT.XmlInnerText == "Read Input Register"))
            {
                paramSCALE.IsCellEnabled = paramSELREQ.IsCellEnabled = paramEVENT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Analog Inputs" && (paramFT.XmlInnerText == "Read Holding Register" || paramFT.XmlInnerText == "Read Input Register"))
            {
                paramSTRTBIT.IsCellEnabled = paramSELREQ.IsCellEnabled = paramEVENT.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Single Commands" && paramFT.XmlInnerText == "Write Single Coil")
            {
                paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Single Commands" && paramFT.XmlInnerText == "Write Single Register")
            {
                paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramEVENT.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Double Commands" && paramFT.XmlInnerText == "Write Multiple Coils")
            {
                paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Analog Outputs" && paramFT.XmlInnerText == "Write Single Register")
            {
                paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }
            else if (paramOT.XmlInnerText == "Analog Outputs" && paramFT.XmlInnerText == "Write Multiple Registers")
            {
                paramSCALE.IsCellEnabled = paramPC.IsCellEnabled = paramEVENT.IsCellEnabled = paramSTRTBIT.IsCellEnabled = paramDBAND.IsCellEnabled = paramCOMMPULSETIME.IsCellEnabled = paramCOMMTYPE.IsCellEnabled = false;
            }


            // Start and NPOINTS are always read and validated, and neither gets a default.
            paramStart.CellValue = paramStart.XmlInnerText = Convert.ToString(rowItem[4]);
            IsValidParameter(paramStart, rowItem[0]);
            paramNPOINTS.CellValue = paramNPOINTS.XmlInnerText = Convert.ToString(rowItem[5]);
            IsValidParameter(paramNPOINTS, rowItem[0]);

            // For Single Indications read with Read Coil Status, a range that reaches 65535 is
            // rejected. Start 65530 with 6 points ends at 65535 and throws, while 5 points end at
            // 65534 and pass.
            if (paramOT.XmlInnerText == "Single Indications" && paramFT.XmlInnerText == "Read Coil Status")
            {
                if (Convert.ToInt64(paramStart.XmlInnerText) <= 65535 && (Convert.ToInt64(paramStart.XmlInnerText) + Convert.ToInt64(paramNPOINTS.XmlInnerText) - 1) >= 65535)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] +" : "+ Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }
            // Each optional column is read only when enabled. An empty value takes a default (PC
            // "1000", STRTBIT "1", SCALE "1", DBAND "0", EVENT "1", SELREQ "0", COMMTYPE "0"), and
            // any other value is validated. Disabled columns keep the target's existing values.
            if (paramPC.IsCellEnabled)
            {
                paramPC.CellValue = paramPC.XmlInnerText = Convert.ToString(rowItem[6]);
                if (string.IsNullOrEmpty(paramPC.XmlInnerText))
                {
                    paramPC.CellValue = paramPC.XmlInnerText = "1000";
                }
                else
                {
                    IsValidParameter(paramPC, rowItem[0]);
                }
            }
            if (paramSTRTBIT.IsCellEnabled)
            {
                paramSTRTBIT.CellValue = paramSTRTBIT.XmlInnerText = Convert.ToString(rowItem[7]);

                if (string.IsNullOrEmpty(paramSTRTBIT.XmlInnerText))
                {
                    paramSTRTBIT.CellValue = paramSTRTBIT.XmlInnerText = "1";
                }
                else
                {
                    IsValidParameter(paramSTRTBIT, rowItem[0]);
                }
            }
            if (paramSCALE.IsCellEnabled)
            {
                paramSCALE.CellValue = Convert.ToString(rowItem[8]);
                paramSCALE.XmlInnerText = paramSCALE.GetXmlValue(paramSCALE.CellValue);
                if (string.IsNullOrEmpty(paramSCALE.XmlInnerText))
                {
                    paramSCALE.CellValue = paramSCALE.XmlInnerText = "1";
                }
                else
                {
                    IsValidParameter(paramSCALE, rowItem[0]);
                }
            }
            if (paramDBAND.IsCellEnabled)
            {
                paramDBAND.CellValue = paramDBAND.XmlInnerText = Convert.ToString(rowItem[9]);
                if (string.IsNullOrEmpty(paramDBAND.XmlInnerText))
                {
                    paramDBAND.XmlInnerText = paramDBAND.CellValue = "0";
                }
                else
                {
                    IsValidParameter(paramDBAND, rowItem[0]);
                }
            }
            if (paramEVENT.IsCellEnabled)
            {
                paramEVENT.CellValue = Convert.ToString(rowItem[10]);
                paramEVENT.XmlInnerText = paramEVENT.GetXmlValue(paramEVENT.CellValue);
                if (string.IsNullOrEmpty(paramEVENT.XmlInnerText))
                {
                    paramEVENT.XmlInnerText = "1";
                    paramEVENT.CellValue = paramEVENT.GetDisplayValue(paramEVENT.XmlInnerText);
                }
                else
                {
                    IsValidParameter(paramEVENT, rowItem[0]);
                }
            }
            if (paramSELREQ.IsCellEnabled)
            {
                paramSELREQ.CellValue = Convert.ToString(rowItem[11]);
                paramSELREQ.XmlInnerText = paramSELREQ.GetXmlValue(paramSELREQ.CellValue);
                if (string.IsNullOrEmpty(paramSELREQ.XmlInnerText))
                {
                    paramSELREQ.XmlInnerText = "0";
                    paramSELREQ.CellValue = paramSELREQ.GetDisplayValue(paramSELREQ.XmlInnerText);
                }
                else
                {
                    IsValidParameter(paramSELREQ, rowItem[0]);
                }
            }
            if (paramCOMMTYPE.IsCellEnabled)
            {
                paramCOMMTYPE.CellValue = Convert.ToString(rowItem[12]);
                paramCOMMTYPE.XmlInnerText = paramCOMMTYPE.GetXmlValue(paramCOMMTYPE.CellValue);
                if (string.IsNullOrEmpty(paramCOMMTYPE.XmlInnerText))
                {
                    paramCOMMTYPE.XmlInnerText = "0";
                    paramCOMMTYPE.CellValue = paramCOMMTYPE.GetDisplayValue(paramCOMMTYPE.XmlInnerText);
                }
                else
                {
                    IsValidParameter(paramCOMMTYPE, rowItem[0]);
                    // The pulse time column is read only when the imported command type is "1". An
                    // empty pulse time becomes "1000".
                    if (paramCOMMTYPE.XmlInnerText == "1")
                    {
                        paramCOMMPULSETIME.IsCellEnabled = true;

                        paramCOMMPULSETIME.CellValue = paramCOMMPULSETIME.XmlInnerText = Convert.ToString(rowItem[13]);

                        if (string.IsNullOrEmpty(paramCOMMPULSETIME.XmlInnerText))
                        {
                            paramCOMMPULSETIME.CellValue = paramCOMMPULSETIME.XmlInnerText = "1000";

                        }
                        else
                        {
                            IsValidParameter(paramCOMMPULSETIME, rowItem[0]);
                        }
                    }


                }
            }
            // Comments are copied as given, without validation.
            paramComments.CellValue = paramComments.XmlInnerText = Convert.ToString(rowItem[14]);

            // Name and row number go to the shared import helper together with this row's parent
            // station, not the target row's.
            Hashtable table = new Hashtable();
            table.Add("NAME", Convert.ToString(rowItem[16]));
            table.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(table, parentStation);
            // Returns true once every column has been applied. Problems surface as exceptions,
            // such as the reserved-address error above.
            return true;
        }
    }
}
