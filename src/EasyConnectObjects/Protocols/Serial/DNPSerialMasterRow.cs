/*
 * Models one grid row of a DNP serial master configuration. A profile row (BasicType NULL)
 * describes an object type, a starting point index and a point count. A mapped row points at an
 * offset inside such a profile row for one station. Each constructor builds the column index table
 * and then the parameter set, which reads that table. ModifyParameter and FillImportingRowValues
 * enable and default the dependent fields by object type. The two Save overloads attach the row to
 * its parent; the mapped overload also records this row's offsets per station in the source row's
 * offsetValTable, so overlapping mappings are rejected.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A profile row and a mapped row share this class; the constructor used decides which one it
    /// is through IsProfileRow, ElementType and BasicType.
    /// </summary>
    internal class DNPSerialMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column position, or to -1 when the key is given no
        /// counted position.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source profile row of a mapped row; it stays null for rows built by the profile
        /// constructor.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Highest offset allowed in the source profile row, which is its NPOINTS minus one.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Spreadsheet row number passed to the mapped constructor; 0 means the offset is computed
        /// rather than derived from the row number.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Parent station number as an int, used as the key into the source row's offsetValTable;
        /// it is only assigned while building the OFFSET parameter, so it stays 0 for profile rows.
        /// </summary>
        int stationNo;
        /// <summary>
        /// Offsets this mapped row registered when it was inserted, kept so that a later modify
        /// save can hand them to MoveMappedOffsets.
        /// </summary>
        List<int> claimedOffsets;
        /// <summary>
        /// Station that owns this row, used for the station number and for logic-name generation.
        /// </summary>
        Station parentStation;
        private bool isDcmEnabled;


        /// <summary>
        /// Builds a profile row. Because BasicType is NULL and mapFromRow is null, there is no
        /// OFFSET column and the DCMODE column index is -1.
        /// </summary>
        public DNPSerialMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_Serial_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_Serial_Master");
            this.parentStation = pStation;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = GlobalData.ElementType.ProfileRow;
            // BasicType must be NULL before InitRowColIndexTable runs, because that value is what
            // leaves out the OFFSET column and parameter.
            BasicType = GlobalData.BasicTypes.NULL;
            // The table is filled first because every parameter created in InitializeParameters
            // looks up its RowColIndex in it.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Constructor to create mapped row object
        /// </summary>
        /// <param name="parent">Parent station object</param>
        /// <param name="basicType">Basic type of parameter</param>
        /// <param name="mapFrom">Profile row object which will act as source point</param>
        /// <param name="mapRowNum">If 0 means single row entry and row number needs to be generated from the current row counter value else it denotes the excel row number</param>
        public DNPSerialMasterRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_Serial_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_Serial_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            // BasicType and mapFromRow are assigned before the table and parameters are built: a
            // non-NULL BasicType adds the OFFSET column, and mapFromRow decides the DCMODE column
            // and supplies the offset range.
            this.BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Initializes the map of grid column names and indices
        /// </summary>
        private void InitRowColIndexTable()
        {
            // The table is rebuilt from scratch on each call, so the column positions always
            // follow the current BasicType and mapFromRow.
            rowColIndexTable = new Dictionary<string, int>();
            int colIndex = 0;
            rowColIndexTable.Add("OT", colIndex++);
            rowColIndexTable.Add("PNO", colIndex++);
            // Only mapped rows get OFFSET at position 2, which pushes every later column one place
            // to the right.
            if (BasicType != GlobalData.BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", colIndex++);
            }
            rowColIndexTable.Add("NPOINTS", colIndex++);
            rowColIndexTable.Add("DBAND", colIndex++);
            rowColIndexTable.Add("SELREQ", colIndex++);
            rowColIndexTable.Add("COMMTYPE", colIndex++);
            rowColIndexTable.Add("ONTIME", colIndex++);
            rowColIndexTable.Add("OFFTIME", colIndex++);
            rowColIndexTable.Add("VARIATION", colIndex++);
            rowColIndexTable.Add("DESC", colIndex++);
            // DIAG and Gpc take -1 instead of a counted position, so they do not move the columns
            // after them.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
            // Profile row: OT 0, PNO 1, NPOINTS 2, DBAND 3, SELREQ 4, COMMTYPE 5, ONTIME 6,
            // OFFTIME 7, VARIATION 8, DESC 9, DCMODE -1. A mapped row whose source row's parent is
            // a master station gets OFFSET 2, NPOINTS 3 through DESC 10, and DCMODE 11.
            if (this.mapFromRow != null)
            {
                if (this.mapFromRow.Parent.ElementType == GlobalData.ElementType.MasterStation)
                {
                    rowColIndexTable.Add("DCMODE", colIndex++);
                }
                else
                {
                    rowColIndexTable.Add("DCMODE", -1);
                }
            }
            else
            {
                rowColIndexTable.Add("DCMODE", -1);
            }
        }

        /// <summary>
        /// Initializes the parameters and its details
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // XmlIndex follows the order in which parameters are added, not the column order: OT
            // 0, PNO 1, NPOINTS 2, DIAG 3, DESC 4, Gpc 5, DBAND 6, SELREQ 7, COMMTYPE 8, ONTIME 9,
            // OFFTIME 10, VARIATION 11, DCMODE 12.
            int xmlIndex = 0;

           
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Profile rows list every object type; mapped rows call the overload that takes the
            // row's BasicType.
            param.DisplayList = (IsProfileRow) ? DNPSerialMasterRowDataType.GetRowDataTypeList() : DNPSerialMasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            // Throws if the key is missing from rowColIndexTable, so every key added here needs a
            // matching entry there.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

           
            param = new Parameter();
            param.Key = "PNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The starting point index is limited to 0 through 65535; 65535 is the index preset
            // for the diagnostic point.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Starting Point Index";
            param.XmlInnerText = string.Empty;
            // PNO and NPOINTS are the only parameters given a Type attribute, marked key1 and
            // key2.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

          
            if (BasicType != GlobalData.BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                // Converts the parent station's number once and keeps it in stationNo for the
                // mapped Save overload.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int maxOffset;
                // Reads the source row's NPOINTS as saved XML text; when the key is absent the
                // range collapses to one point.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter prm = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxOffset = Convert.ToInt32(prm.XmlInnerText);
                }
                else
                {
                    maxOffset = 1;
                }
                // Offsets count from zero, so a source row with NPOINTS "8" gives maxOffset 7 and
                // an allowed range of 0 to 7.
                maxOffset--;
                maxOffsetValue = maxOffset;
                param.IsHeading = false;
                param.DisplayList.Add(new GlobalData.TextBoxRange(0, maxOffset));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a spreadsheet row number the offset is the distance from the source row:
                // mapping row 15 onto profile row 12 gives offset 3.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    // For a single-row entry the offset comes from getNextOffsetValue, given the
                    // source row and the station number.
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                // OFFSET receives a column and a value but no XmlIndex or XmlNodeName in this
                // method.
                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // NPOINTS starts at 1, unlike PNO, so a row always covers at least one point.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number Of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

           
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG starts as "1"; for non-diagnostic rows it is cleared later and its XmlIndex is
            // set to -1.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

          
            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

           
            // Gpc is not editable; each Save overload recomputes its XML text from the object
            // type.
            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

          
            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.FLOATTEXTBOX;
            // The bound is larger than int.MaxValue, and it matches the range shown in the header
            // text.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

          
            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The SELREQ display text "False" or "True" is stored as "0" or "1"; entry 0 is the
            // default used for command types.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

          
            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Entry 1, Latch with XML "1", is the default command type applied in ModifyParameter
            // and FillImportingRowValues.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Pulse", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Latch", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Relay", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Best Fit", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CROB Command Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

        
            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Both CROB times accept 0 through 4294967295 milliseconds; 500 is the default used
            // elsewhere in this class.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CROB On Time (0–4294967295 msec)";
            // CellValue was just set to empty, so the XML text also starts out empty.
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            
            param = new Parameter();
            param.Key = "OFFTIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CROB Off Time (0–4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "VARIATION";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // These entries are built from the value alone; entry 1 ("2") is the default variation
            // for analog output commands.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("3"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Command Variation";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            /* Presetting Diagnostic Point Binary Inputs Type */
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Binary Inputs";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Binary Inputs";
                ((Parameter)Parameters["PNO"]).CellValue = "65535";
                ((Parameter)Parameters["PNO"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)Parameters["DESC"]).CellValue = "Communication Diag Point";
                ((Parameter)Parameters["DESC"]).XmlInnerText = "Communication Diag Point";
                ((Parameter)Parameters["Gpc"]).CellValue = "1";
                ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
            
            // DCMODE is added after the diagnostic presets and always defaults to Without ACK with
            // XML "1".
            param = new Parameter();
            param.Key = "DCMODE";
            param.CellValue = "Without ACK";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Without ACK", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("With ACK", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Direct Command Mode";
            param.XmlInnerText = "1";
            // Unless the source row's parent is a master station, this resolves to -1, and DCMODE
            // then has no counted column.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Saves the row paramater details in the row object
        /// </summary>
        /// <param name="parent">Parent of the row object. Either substation object or station object</param>
        /// <param name="rowNo">Row number to be saved to the configuration window</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            //throw an exception whenever user tries to change the basic type of a row that is mapped or has child objects
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != DNPSerialMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            // The basic-type check above compares the old BasicType with the new object type, so
            // it has to run before BasicType is reassigned here.
            Parameter param = (Parameter)Parameters["OT"];
            Parameter gpc = (Parameter)Parameters["Gpc"];
            // Gpc and BasicType are both derived from the OT XML text on every save, insert or
            // modify.
            gpc.XmlInnerText = DNPSerialMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = DNPSerialMasterRowDataType.GetBasicType(param.XmlInnerText);
            // Only an insert creates the element key and links the row to its parent; a modify
            // keeps both.
            if (!isModify)
            {
                // The new key is built from the device ID taken out of the parent's key, so it
                // inherits the parent station's identity.
                string stationID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, stationID);
                Parent = parent;
                parent.ChildList.Add(this);               
            }
            // Row number and name are refreshed on every save, for example rowNo 7 gives "Row7".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Used for creating mapped rows i.e it maps point to profile row
        /// </summary>
        /// <param name="parent">Parent of the row object. Either substation object or station object</param>
        /// <param name="mapFromRow">Profile row object</param>
        /// <param name="rowNo">Row number to be saved to the configuration window</param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // Like the profile overload, this one first recomputes Gpc and BasicType from the
            // current object type.
            Parameter param = (Parameter)Parameters["OT"];
            Parameter gpc = (Parameter)Parameters["Gpc"];
            gpc.XmlInnerText = DNPSerialMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = DNPSerialMasterRowDataType.GetBasicType(param.XmlInnerText);
            Parameter offset = (Parameter)Parameters["OFFSET"];
            Parameter npoints = (Parameter)Parameters["NPOINTS"];
            // The limit is re-read here from the field mapFromRow, in case the source row's point
            // count changed after this row was built.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // The range check uses the offset and point count as they appear in the grid.
            int offsetVal = Convert.ToInt32(offset.CellValue);
            // The last point, offset + points - 1, must not pass the limit. With NPOINTS 8 (max
            // 7), offset 2 with 4 points ends at 5 and passes, while offset 5 with 4 points ends
            // at 8 and is rejected.
            if ((offsetVal + Convert.ToInt32(npoints.CellValue) - 1) <= maxOffsetValue)
            {
                // The row is attached when inserted. A modify save checks the new offsets and
                // swaps this row's earlier ones for them.
                if (!isModify)
                {
                    // Insert path: key, name, parent link and MapFrom are set before the offset
                    // registration, which may still throw.
                    RowNumber = rowNo;
                    List<int> offsetVals;
                    string stationID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, stationID);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    // From here on the mapFromRow parameter is used, not the field that supplied
                    // the limit above.
                    MapFrom = mapFromRow;
                    //storing the row reference and their offset value at MAPFROM row object for easy validation/accesing
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        // The first mapping for a station creates that station's list; later
                        // mappings must not overlap offsets already in it.
                        mapFromRow.MappedRows.Add(this);
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            offsetVals = new List<int>();
                            // The end of the loop is exclusive: offset 3 with 2 points registers 3
                            // and 4.
                            for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                            {
                                offsetVals.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, offsetVals);
                        }
                        else
                        {
                            // The new offsets are gathered in a local list and appended only after
                            // the whole range has been checked, so a duplicate leaves the
                            // station's list unchanged.
                            offsetVals = new List<int>();
                            for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                            {
                                //throwing an exception if the user tries to save the duplicate offset value which already exist for the same station
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    // A rejected row is removed from the parent's children and the
                                    // source's MappedRows before the exception, but the fields set
                                    // above keep their values.
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                offsetVals.Add(i);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetVals);
                        }
                    }
                    else
                    {
                        // The row is already listed in MappedRows, so the station's list is
                        // indexed directly and checked for overlap the same way.
                        offsetVals = new List<int>();
                        for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                        {
                            //throwing an exception if the user tries to save the duplicate offset value which already exist for the same station
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offsetVals.Add(i);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(offsetVals);
                    }
                    // Records the same range that was just registered, which is what a later
                    // modify save passes on as the row's earlier offsets.
                    claimedOffsets = new List<int>();
                    for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // MoveMappedOffsets gets the station, this row's earlier offsets and the new
                    // range as a start and an exclusive end; its result replaces claimedOffsets.
                    // Without earlier offsets or a station entry, a modify changes no offsets.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offsetVal, Convert.ToInt32(npoints.CellValue) + offsetVal);
                }
            }
            else
            {
                // Raised when the range ends past the source row's last offset, both on insert and
                // on modify.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Modifies the value of the parameter during edit operation 
        /// </summary>
        /// <param name="param">Parameter object</param>
        /// <param name="newXmlValue">New value of the parameter</param>
        /// <param name="changedParamList">List of parameters modified</param>
        /// <param name="mode">Update type</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Applies the new value to the parameter and returns every other parameter it changed,
            // so the caller can refresh those cells.
            changedParamList = new List<Parameter>();
            // A change in point count also touches the logic name, because updateLogicName
            // receives both the old and the new count.
            if (param.Key == "NPOINTS")
            {
                // The null check skips rows whose Parameters hold no NAME entry.
                Parameter logicName = (Parameter)Parameters["NAME"];
                if (logicName != null)
                {
                    logicName.IsCellEnabled = true;
                    // On insert, an empty logic name is first filled with a default generated for
                    // the parent station.
                    if (mode == GlobalData.UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(logicName.XmlInnerText))
                        {
                            logicName.CellValue = logicName.XmlInnerText = generateDefLogicName(parentStation);
                        }
                    }
                    // Load and modify leave the name as it is. Otherwise empty old or new counts
                    // are treated as "1" before renaming, so going from "" to "4" is passed on as
                    // 1 to 4.
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY && !string.IsNullOrEmpty(logicName.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText))
                            param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue))
                            newXmlValue = "1";
                        // The old XML value is saved before it is overwritten, because
                        // updateLogicName needs both counts.
                        string xmlVal = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        logicName.XmlInnerText = logicName.CellValue = updateLogicName(logicName.XmlInnerText, Convert.ToInt32(xmlVal), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    // The logic name is reported as changed even in modes that did not rename it,
                    // since its IsCellEnabled was set to true.
                    changedParamList.Add(logicName);
                }
            }

            // Runs for every key. For NPOINTS it writes the same values again after the rename
            // step.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Edits to these logic parameters are passed on to modifyLogicParameters, and whatever
            // it changes is added to the list.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // Changing the object type drives the six command and deadband fields, which are each
            // reported as changed at the end.
            if (param.Key == "OT")
            {
                Parameter dbandParam = (Parameter)Parameters["DBAND"];
                Parameter selreqParam = (Parameter)Parameters["SELREQ"];
                Parameter commmType = (Parameter)Parameters["COMMTYPE"];
                Parameter onTimeParam = (Parameter)Parameters["ONTIME"];
                Parameter offTimeParam = (Parameter)Parameters["OFFTIME"];
                Parameter vapriationtype = (Parameter)Parameters["VARIATION"];

                // Outside a load the six fields are cleared and enabled first. A load keeps
                // imported values, and it also keeps the current enable flags for any type not
                // named below.
                if (mode != GlobalData.UpdateType.LOAD)
                {
                    dbandParam.CellValue = selreqParam.CellValue = commmType.CellValue = String.Empty;
                    onTimeParam.CellValue = offTimeParam.CellValue = vapriationtype.CellValue = String.Empty;
                    dbandParam.XmlInnerText = selreqParam.XmlInnerText = commmType.XmlInnerText = String.Empty;
                    onTimeParam.XmlInnerText = offTimeParam.XmlInnerText = vapriationtype.XmlInnerText = String.Empty;
                    dbandParam.IsCellEnabled = selreqParam.IsCellEnabled = commmType.IsCellEnabled = true;
                    onTimeParam.IsCellEnabled = offTimeParam.IsCellEnabled = vapriationtype.IsCellEnabled = true;
                }

                // Status and input types use none of the six fields.
                if (newXmlValue == "Binary Inputs" || newXmlValue == "Binary Output Status" || newXmlValue == "Analog Output Status" || newXmlValue == "Double Bit Inputs")
                {
                    dbandParam.IsCellEnabled = selreqParam.IsCellEnabled = commmType.IsCellEnabled = false;
                    onTimeParam.IsCellEnabled = offTimeParam.IsCellEnabled = vapriationtype.IsCellEnabled = false;

                }
                else if (newXmlValue == "Analog Inputs" || newXmlValue == "Binary Counters" || newXmlValue == "Frozen Counters")
                {
                    // Analog inputs and counters use only the deadband.
                    selreqParam.IsCellEnabled = commmType.IsCellEnabled = false;
                    onTimeParam.IsCellEnabled = false;
                    offTimeParam.IsCellEnabled = vapriationtype.IsCellEnabled = false;
                    // Outside a load the deadband defaults to its lower bound, 0.
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        dbandParam.CellValue = ((GlobalData.TextBoxRange)dbandParam.DisplayList[0]).minRange.ToString();
                        dbandParam.XmlInnerText = ((GlobalData.TextBoxRange)dbandParam.DisplayList[0]).minRange.ToString();
                    }
                }
                else if (newXmlValue == "Binary Output Command")
                {
                    // Binary output commands use select, command type and both CROB times, but not
                    // deadband or variation.
                    dbandParam.IsCellEnabled = vapriationtype.IsCellEnabled = false;

                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        // Defaults: select False ("0"), command type Latch ("1"), and 500 ms on
                        // and off time.
                        selreqParam.CellValue = ((GlobalData.ComboBoxRange)selreqParam.DisplayList[0]).displayText;
                        selreqParam.XmlInnerText = ((GlobalData.ComboBoxRange)selreqParam.DisplayList[0]).xmlText;
                        commmType.CellValue = ((GlobalData.ComboBoxRange)commmType.DisplayList[1]).displayText;
                        commmType.XmlInnerText = ((GlobalData.ComboBoxRange)commmType.DisplayList[1]).xmlText;

                        onTimeParam.XmlInnerText = onTimeParam.CellValue = "500";
                        offTimeParam.XmlInnerText = offTimeParam.CellValue = "500";
                    }
                }
                else if (newXmlValue == "Analog Output Command")
                {
                    // Analog output commands use only select and variation.
                    dbandParam.IsCellEnabled = commmType.IsCellEnabled = false;
                    onTimeParam.IsCellEnabled = offTimeParam.IsCellEnabled = false;

                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        selreqParam.CellValue = ((GlobalData.ComboBoxRange)selreqParam.DisplayList[0]).displayText;
                        selreqParam.XmlInnerText = ((GlobalData.ComboBoxRange)selreqParam.DisplayList[0]).xmlText;
                        // The variation's display text is written to both the cell and the XML,
                        // which gives "2" for entry 1.
                        vapriationtype.CellValue = vapriationtype.XmlInnerText = ((GlobalData.ComboBoxRange)vapriationtype.DisplayList[1]).displayText;
                    }
                }

                // Only profile rows carry LOGICEN and logic parameters.
                if (IsProfileRow)
                {
                    GlobalData.BasicTypes basicType = DNPSerialMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter logicenparam = (Parameter)Parameters["LOGICEN"];
                    // Digital and analog inputs and outputs can use logic, and
                    // getLogicParameterValues fills their logic fields.
                    if (basicType == GlobalData.BasicTypes.DIGITAL_OUTPUT || basicType == GlobalData.BasicTypes.DIGITAL_INPUT || basicType == GlobalData.BasicTypes.ANALOG_OUTPUT || basicType == GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        logicenparam.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        // For every other type logic is forced off ("Disable", XML "0"), and that
                        // change is passed through modifyLogicParameters so its dependent fields
                        // follow.
                        logicenparam.IsCellEnabled = false;
                        logicenparam.CellValue = "Disable";
                        logicenparam.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicenparam, "0", this, mode));
                    }
                    changedParamList.Add(logicenparam);
                }

                // These six are added even when the mode is load and nothing was reset.
                changedParamList.Add(dbandParam);
                changedParamList.Add(selreqParam);
                changedParamList.Add(commmType);
                changedParamList.Add(onTimeParam);
                changedParamList.Add(offTimeParam);
                changedParamList.Add(vapriationtype);
            }
            // Every path that does not throw returns true.
            return true;
        }

        /// <summary>
        /// Validates the values of the parameter based on the type of the parameter ie file import and Adding a New Row
        /// </summary>
        /// <param name="rowItem">List of value to be set for the parameters</param>
        /// <param name="obj">Row object</param>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            // Fills the parameters of obj, the row being imported, while IsValidParameter checks
            // each value against this instance.
            Parameter indexObj = (Parameter)obj.Parameters["OT"];
            Parameter ptObj = (Parameter)obj.Parameters["PNO"];
            Parameter npMObj = (Parameter)obj.Parameters["NPOINTS"];
            Parameter dbObj = (Parameter)obj.Parameters["DBAND"];
            Parameter sreqObj = (Parameter)obj.Parameters["SELREQ"];
            Parameter cmdObj = (Parameter)obj.Parameters["COMMTYPE"];
            Parameter onObj = (Parameter)obj.Parameters["ONTIME"];
            Parameter OffObj = (Parameter)obj.Parameters["OFFTIME"];
            Parameter vrtyObj = (Parameter)obj.Parameters["VARIATION"];
            Parameter descObj = (Parameter)obj.Parameters["DESC"];    
            // Expected columns: 0 row number (used in messages), 1 object type display text, 2
            // PNO, 3 NPOINTS, 4 DBAND, 5 SELREQ, 6 COMMTYPE, 7 ONTIME, 8 OFFTIME, 9 VARIATION, 10
            // DESC, 12 NAME. Column 11 is not read.
            indexObj.CellValue = Convert.ToString(rowItem[1]);
            // The object type's display text is turned into its XML value, which the enable rules
            // below compare against.
            indexObj.XmlInnerText = indexObj.GetXmlValue(indexObj.CellValue);
            IsValidParameter(indexObj, rowItem[0]);
            // The enable rules match ModifyParameter but nothing is reset first, so for any other
            // type the flags keep whatever state obj already had.
            if (indexObj.XmlInnerText == "Binary Inputs" || indexObj.XmlInnerText == "Binary Output Status" || indexObj.XmlInnerText == "Analog Output Status" || indexObj.XmlInnerText == "Double Bit Inputs")
            {
                dbObj.IsCellEnabled = sreqObj.IsCellEnabled = cmdObj.IsCellEnabled = false;
                onObj.IsCellEnabled = OffObj.IsCellEnabled = vrtyObj.IsCellEnabled = false;
            }
            else if (indexObj.XmlInnerText == "Analog Inputs" || indexObj.XmlInnerText == "Binary Counters" || indexObj.XmlInnerText == "Frozen Counters")
            {
                sreqObj.IsCellEnabled = cmdObj.IsCellEnabled = false;
                onObj.IsCellEnabled = false;
                OffObj.IsCellEnabled = vrtyObj.IsCellEnabled = false;
            }
            else if (indexObj.XmlInnerText == "Binary Output Command")
            {
                dbObj.IsCellEnabled = vrtyObj.IsCellEnabled = false;
            }
            else if (indexObj.XmlInnerText == "Analog Output Command")
            {
                dbObj.IsCellEnabled = cmdObj.IsCellEnabled = false;
                onObj.IsCellEnabled = OffObj.IsCellEnabled = false;
            }   
            // PNO and NPOINTS are plain numbers, so cell and XML text hold the same string.
            ptObj.XmlInnerText = ptObj.CellValue = Convert.ToString(rowItem[2]);
            IsValidParameter(ptObj, rowItem[0]);

          

            npMObj.XmlInnerText = npMObj.CellValue = Convert.ToString(rowItem[3]);
            IsValidParameter(npMObj, rowItem[0]);

            // Binary input ranges may not reach index 65535. Start 65530 with 10 points ends at
            // 65539 and is rejected, and so is start 65535 with 1 point.
            if (indexObj.XmlInnerText == "Binary Inputs")
            {
                if (Convert.ToInt64(ptObj.XmlInnerText) <= 65535 && (Convert.ToInt64(ptObj.XmlInnerText) + Convert.ToInt64(npMObj.XmlInnerText) - 1) >= 65535)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            // The enable flags set above decide which of the later columns are read at all.
            if (dbObj.IsCellEnabled)
            {
                dbObj.CellValue = dbObj.XmlInnerText = Convert.ToString(rowItem[4]);
                // An empty deadband becomes the lower bound, 0, and only a non-empty value is
                // validated.
                if (string.IsNullOrEmpty(dbObj.XmlInnerText))
                {
                    dbObj.CellValue = dbObj.XmlInnerText = Convert.ToString(((GlobalData.TextBoxRange)dbObj.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(dbObj, rowItem[0]);
                }
            }
            if (sreqObj.IsCellEnabled)
            {
                sreqObj.CellValue = Convert.ToString(rowItem[5]);
                // Combo columns arrive as display text and are turned into their XML value before
                // the empty check.
                sreqObj.XmlInnerText = sreqObj.GetXmlValue(sreqObj.CellValue);
                // If no XML value can be resolved, select defaults to entry 0, False.
                if (string.IsNullOrEmpty(sreqObj.XmlInnerText))
                {
                    sreqObj.CellValue = ((GlobalData.ComboBoxRange)sreqObj.DisplayList[0]).displayText;
                    sreqObj.XmlInnerText = ((GlobalData.ComboBoxRange)sreqObj.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(sreqObj, rowItem[0]);
                }
            }
            if (cmdObj.IsCellEnabled)
            {
                cmdObj.CellValue = Convert.ToString(rowItem[6]);
                cmdObj.XmlInnerText = cmdObj.GetXmlValue(cmdObj.CellValue);
                if (string.IsNullOrEmpty(cmdObj.XmlInnerText))
                {
                    // An empty command type defaults to entry 1, Latch, the same default
                    // ModifyParameter uses.
                    cmdObj.CellValue = ((GlobalData.ComboBoxRange)cmdObj.DisplayList[1]).displayText;
                    cmdObj.XmlInnerText = ((GlobalData.ComboBoxRange)cmdObj.DisplayList[1]).xmlText;
                }
                else
                {
                    IsValidParameter(cmdObj, rowItem[0]);
                }
            }
            if (onObj.IsCellEnabled)
            {
                onObj.CellValue = onObj.XmlInnerText = Convert.ToString(rowItem[7]);
                                
                
                if (string.IsNullOrEmpty(onObj.XmlInnerText))
                {
                    // Empty CROB times default to 500 ms, the same value ModifyParameter sets for
                    // binary output commands.
                    onObj.XmlInnerText = onObj.CellValue = "500";
                }
                else
                {
                    IsValidParameter(onObj, rowItem[0]);
                }
            }
            if (OffObj.IsCellEnabled)
            {
                OffObj.CellValue = OffObj.XmlInnerText = Convert.ToString(rowItem[8]);                
                if (string.IsNullOrEmpty(OffObj.XmlInnerText))
                {
                    OffObj.XmlInnerText = OffObj.CellValue = "500";
                }
                else
                {
                    IsValidParameter(OffObj, rowItem[0]);
                }
            }
            if (vrtyObj.IsCellEnabled)
            {
                vrtyObj.CellValue = Convert.ToString(rowItem[9]);
                vrtyObj.XmlInnerText = vrtyObj.GetXmlValue(vrtyObj.CellValue);
                if (string.IsNullOrEmpty(vrtyObj.XmlInnerText))
                {
                    // An empty variation defaults to entry 1.
                    vrtyObj.CellValue = ((GlobalData.ComboBoxRange)vrtyObj.DisplayList[1]).displayText;
                    vrtyObj.XmlInnerText = ((GlobalData.ComboBoxRange)vrtyObj.DisplayList[1]).xmlText;
                }
                else
                {
                    IsValidParameter(vrtyObj, rowItem[0]);
                }
            }
            // The description is copied as given, with no validation.
            descObj.XmlInnerText = descObj.CellValue = Convert.ToString(rowItem[10]);
            // NAME and the row number are collected here and handled by the shared import helper
            // for the parent station.
            Hashtable commonParamList = new Hashtable();
            commonParamList.Add("NAME", Convert.ToString(rowItem[12]));
            commonParamList.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(commonParamList, parentStation);
            // Every path that does not throw returns true.
            return true;
        }
    }
}
