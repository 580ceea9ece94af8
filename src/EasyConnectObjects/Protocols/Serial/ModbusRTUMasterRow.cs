/*
 * Defines one grid row of a serial Modbus RTU master station. A row can be a profile row
 * (BasicType NULL) or a mapped row that points at a profile row and adds an OFFSET column. Every
 * row holds keyed Parameter objects, and each one carries a display value, an XML value, a grid
 * column index and an enabled flag. A constructor fixes the row kind, builds the column table and
 * then builds the parameters, so both depend on the kind chosen first. ModifyParameter is the edit
 * path: it stores a new value and then enables, disables, clears or defaults the cells that depend
 * on it, returning them so the caller can refresh them. FillImportingRowValues reads one imported
 * line by column position under the same rules, and the two Save overloads assign keys, row
 * numbers and parents; the mapped overload also claims ranges in the source row's per-station
 * offset table.
 */
using System;
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using log4net;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// The kind of row depends on which constructor is used, profile or mapped. The fields below
    /// hold the state that the mapped-row path carries from InitializeParameters into the mapped
    /// Save.
    /// </summary>
    class ModbusRTUMasterRow : Row
    {
        #region Class Fields

        /// <summary>
        /// Maps each parameter key to its grid column, and -1 means the key has no visible column.
        /// Every parameter reads its RowColIndex through the Dictionary indexer, so a key missing
        /// from this table makes that lookup throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Target row number passed to the mapping constructor. Zero, the default and the
        /// profile-row case, makes the OFFSET default come from getNextOffsetValue instead of from
        /// a row-number difference.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Profile row that this mapped row takes its points from. Only the mapping constructor
        /// sets it, and both the OFFSET setup and the mapped Save dereference it.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Highest offset allowed into the source row, which is its NPOINTS minus one: a source
        /// with 8 points allows offsets 0 to 7.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Key into the source row's offsetValTable. It is assigned only in the OFFSET branch of
        /// InitializeParameters, so it stays 0 on profile rows.
        /// </summary>
        int stationNo;              //Station number
        /// <summary>
        /// Source offsets this instance registered when it was inserted. It is handed to
        /// MoveMappedOffsets on later modifies and replaced by the result, and it stays null until
        /// an insert registers a range.
        /// </summary>
        List<int> claimedOffsets;
        /// <summary>
        /// Read for the station number, the DRPD and DIALDIAG station parameters, and logic-name
        /// generation.
        /// </summary>
        Station parentStation;      //Station which holds this Row

        #endregion Class Fields

        #region Constructors

        /// <summary>
        /// Builds a profile row. rowType and the IsDiagPoint, IsDistrbncePoint and IsZLoop flags
        /// must be set before InitializeParameters, because its preset block chooses values from
        /// them. BasicType is set to NULL before InitRowColIndexTable, so the table gets a SELREQ
        /// column and no OFFSET column.
        /// </summary>
        public ModbusRTUMasterRow(Station pStation, RowType type, bool isDiagPoint, bool isLoad)
        {
            // Both the protocol type and the protocol name are looked up with the same protocol id
            // string.
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Master");
            // IsProfileRow also decides whether the preset block in InitializeParameters and the
            // logic-layer switch in ModifyParameter run.
            IsProfileRow = true;
            rowType = type;
            // Each special row type sets only its own flag; the other flags keep whatever value
            // they already hold.
            if (rowType == RowType.DIAGNOSTIC)
                IsDiagPoint = true;
            if (rowType == RowType.DISTRBNCEPOINT)
                IsDistrbncePoint = true;
            if (rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
                IsZLoop = true;
            // BasicType NULL marks a profile row throughout this class. It picks the column
            // layout, leaves out OFFSET, keeps SELREQ visible and adds the third command type.
            BasicType = BasicTypes.NULL;
            ElementType = ElementType.ProfileRow;
            parentStation = pStation;
            // The table is built before the parameters because InitializeParameters looks up every
            // RowColIndex in it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Builds a mapped row that reads from mapFrom. BasicType, parentStation, mapFromRow and
        /// mRowNum are all assigned before the two init calls, because a non-NULL BasicType adds
        /// the OFFSET column and the OFFSET setup reads the station number, the source row's
        /// NPOINTS and the target row number.
        /// </summary>
        public ModbusRTUMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Master");
            // Mapped rows never receive the special-row presets, because that block only runs for
            // profile rows.
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            // ElementType is one of the inputs Save uses to build the element key.
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            // Same order as the profile constructor: the column table first, then the parameters
            // that index into it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// This method initializes the RowColIndex table
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Column indexes are handed out in order through tableIndex++, so inserting or moving
            // an Add shifts every later column. Profile row: OT 0, FT 1, Format 2, Start 3,
            // NPOINTS 4, NCHARS 5, PC 6, STRTBIT 7, SCALE 8, MODE 9, DBAND 10, EVENT 11, SELREQ
            // 12, COMMTYPE 13, COMMPULSETIME 14, Comments 15.
            rowColIndexTable = new Dictionary<string, int>();
            int tableIndex = 0;
            rowColIndexTable.Add("OT", tableIndex++);
            rowColIndexTable.Add("FT", tableIndex++);
            rowColIndexTable.Add("Format", tableIndex++);
            rowColIndexTable.Add("Start", tableIndex++);
            // Mapped row: OFFSET takes 4, NPOINTS through EVENT move up one to 5–12, and SELREQ
            // drops to -1 below, so COMMTYPE is again 13 and both layouts end with Comments at 15.
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", tableIndex++); //OFFSET comes after Start and before NPOINTS
            }
            rowColIndexTable.Add("NPOINTS", tableIndex++);
            rowColIndexTable.Add("NCHARS", tableIndex++);
            rowColIndexTable.Add("PC", tableIndex++);
            rowColIndexTable.Add("STRTBIT", tableIndex++);
            rowColIndexTable.Add("SCALE", tableIndex++);
            rowColIndexTable.Add("MODE", tableIndex++);
            rowColIndexTable.Add("DBAND", tableIndex++);
            rowColIndexTable.Add("EVENT", tableIndex++);
            // SELREQ gets a column only on profile rows, and the key is still added with -1 on
            // mapped rows so its parameter lookup succeeds.
            if (BasicType == BasicTypes.NULL)
            {
                rowColIndexTable.Add("SELREQ", tableIndex++);
            }
            else
            {
                rowColIndexTable.Add("SELREQ", -1);
            }
            rowColIndexTable.Add("COMMTYPE", tableIndex++);
            rowColIndexTable.Add("COMMPULSETIME", tableIndex++);
            rowColIndexTable.Add("Comments", tableIndex++);
            // These keys get a fixed -1 in both layouts: their parameters exist and can be written
            // to XML, but they have no grid column.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
            rowColIndexTable.Add("SOE", -1);
            rowColIndexTable.Add("DEPROW", -1);
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// This method sets all the parameters for the Row.
        /// </summary>
        public override void InitializeParameters()
        {
            // Creates one Parameter per key in a fixed order. XmlIndex counts up in creation
            // order, from OT at 0 to Gpc at 18, and is independent of RowColIndex: for example PC
            // is XML element 10 but profile column 6, and MODE is XML element 13 but profile
            // column 9.
            Parameter parameter;
            int xmlIndex = 0;

            #region Object Type

            parameter = new Parameter();
            parameter.Key = "OT";                               //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer the full object-type list. Mapped rows get the list built for
            // their BasicType, so the object types they can choose depend on the kind they were
            // created with.
            parameter.DisplayList = IsProfileRow ?
                ModbusRTUMasterRowDataType.GetRowDataTypeList() : ModbusRTUMasterRowDataType.GetRowDataTypeList(BasicType);
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Object Type"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            // Every block below follows the same pattern: key, display settings, column from
            // rowColIndexTable, the next XmlIndex, and an XML node name equal to the key.
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Object Type

            #region Function Type

            // No choice list is set here. The function types depend on the object type and are
            // filled in by ModifyParameter or FillImportingRowValues once OT is known.
            parameter = new Parameter();
            parameter.Key = "FT";                               //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Function Type"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Function Type

            #region Profile Data Format

            // The format choices depend on both OT and FT, and GetFormatList fills them in once FT
            // is chosen.
            parameter = new Parameter();
            parameter.Key = "Format";                           //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Data Format"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Profile Data Format

            #region Start Address

            parameter = new Parameter();
            parameter.Key = "Start";                            //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The start address accepts 0–65535. The top addresses 65532–65535, 65524 and 65525
            // are the ones the presets and the diagnostic function types below assign.
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Start Address"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            // Start, NPOINTS and STRTBIT are the only parameters given a Type attribute, with
            // values key1, key2 and key3.
            parameter.XmlAttributes.Add("Type", "key1");
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Start Address

            #region OFFSET

            // Only mapped rows have OFFSET, which is the position inside the source row's points
            // where this row begins.
            if (BasicType != BasicTypes.NULL)
            {
                parameter = new Parameter();
                parameter.Key = "OFFSET";
                parameter.DisplayControl = GridViewControlType.TEXTBOX;
                // Kept in a field because the mapped Save uses it as the offsetValTable key.
                // Convert.ToInt32 throws if StationNo cannot be converted.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                Parameter npoints;
                // The source count is read from its XML text, and a non-numeric text makes
                // Convert.ToInt32 throw. A source without an NPOINTS entry is treated as having
                // one point.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    npoints = (Parameter)(mapFromRow.Parameters["NPOINTS"]);
                    maxOffsetValue = Convert.ToInt32(npoints.XmlInnerText);
                }
                else
                {
                    maxOffsetValue = 1;
                }
                // Turns the count into the highest allowed offset: NPOINTS 8 gives the range 0–7,
                // and a missing entry gives 0–0.
                maxOffsetValue--;
                parameter.IsHeading = false;
                parameter.DisplayList.Add(new TextBoxRange(0, maxOffsetValue));
                parameter.IsCellEnabled = true;
                parameter.HeaderText = "Profile Row Offset";
                // With a target row number, the offset is that number minus the source row number:
                // row 12 mapped from source row 10 gets offset 2. With 0, the next free offset for
                // this station comes from getNextOffsetValue.
                if (mRowNum != 0)
                {
                    parameter.XmlInnerText = parameter.CellValue =
                        Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    parameter.XmlInnerText = parameter.CellValue =
                        Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                // OFFSET gets a column but no XmlIndex or XmlNodeName, and it does not advance
                // xmlIndex, so every later parameter has the same XmlIndex in profile and mapped
                // rows.
                parameter.RowColIndex = rowColIndexTable[parameter.Key];
                Parameters.Add(parameter.Key, parameter);
            }

            #endregion OFFSET

            #region Number of Points

            // NPOINTS accepts 1–65535. For String rows and the diagnostic function types it is
            // pinned to 1 and disabled.
            parameter = new Parameter();
            parameter.Key = "NPOINTS";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Number of Points";  //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.XmlAttributes.Add("Type", "key2");
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Number of Points

            #region Number of Characters

            parameter = new Parameter();
            parameter.Key = "NCHARS";                           //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // NCHARS accepts 1–200. ModifyParameter and import enable it only for the String
            // object type.
            parameter.DisplayList.Add(new TextBoxRange(1, 200));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Number of Characters"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Number of Characters

            #region DIAG

            //optional parameter

            parameter = new Parameter();
            // DIAG starts disabled with XML text 1. The preset block keeps it for diagnostic and
            // DBFR rows and removes it from other profile rows (XmlIndex -1, empty text), while
            // mapped rows keep it as created here.
            parameter.Key = "DIAG";                             //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;                //Do not localize or remove
            // This value is written even though the cell has no column, which is why later code
            // clears XmlInnerText and XmlIndex to drop it instead of hiding it.
            parameter.XmlInnerText = "1";
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion DIAG

            #region Start Bit

            parameter = new Parameter();
            parameter.Key = "STRTBIT";                          //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The start bit accepts 1–16. It defaults to 1 when a register-to-bits format is
            // chosen or when an import leaves it blank.
            parameter.DisplayList.Add(new TextBoxRange(1, 16));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Start Bit"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.XmlAttributes.Add("Type", "key3");
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Start Bit

            #region Scale

            parameter = new Parameter();
            parameter.Key = "SCALE";                            //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0.00001, 100000.000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Scale"; //Do not localize or remove
            // Copies the empty CellValue set above, so SCALE starts with empty XML text like the
            // other parameters.
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Scale

            #region Deadband

            parameter = new Parameter();
            parameter.Key = "DBAND";                            //optional parameter
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The deadband range and header both top out at 2147483648. Indication and command
            // types disable this cell.
            parameter.DisplayList.Add(new TextBoxRange(0.000, 2147483648.000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Deadband (0-2147483648)"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Deadband

            #region Polling Cycle

            parameter = new Parameter();
            parameter.Key = "PC";                               //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // PC uses an unsigned 32-bit millisecond range. Defaults are set elsewhere: 1000 for
            // indication and analog-input types, 60000 for String, and 0 for diagnostic function
            // types and ZLOOP rows.
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Polling  Cycle (0 – 4294967295 msec)";   //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Polling Cycle

            #region Enable Event

            parameter = new Parameter();
            parameter.Key = "EVENT";                            //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs a display text with its XML value, so False/True show for
            // 0/1 here and the GetDisplayValue and GetXmlValue calls elsewhere translate between
            // them.
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Event"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Enable Event

            #region Select Required

            parameter = new Parameter();
            parameter.Key = "SELREQ";                           //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Is Select Required";       //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            // On mapped rows this index is -1, so SELREQ exists and keeps an XmlIndex but has no
            // grid column.
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Select Required

            #region Mode

            parameter = new Parameter();
            parameter.Key = "MODE";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Register in Combination";  //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Mode

            #region SOE

            parameter = new Parameter();
            parameter.Key = "SOE";                              //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "SOE"; //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            // SOE has column -1 in both layouts. ModifyParameter still enables, disables and
            // defaults it as if it were visible.
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion SOE

            #region Command Type

            parameter = new Parameter();
            parameter.Key = "COMMTYPE";                         //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Latch", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Pulse", "1"));
            // Only profile rows get the third command type, so mapped rows can choose only Latch
            // (0) or Pulse (1).
            if (BasicType == BasicTypes.NULL)
            {
                parameter.DisplayList.Add(new ComboBoxRange("Copy from Slave", "2"));
            }
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Command Type";     //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Command Type

            #region Command Pulse Time

            parameter = new Parameter();
            parameter.Key = "COMMPULSETIME";                    //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Pulse Time (0 – 65535 msec)";      //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Command Pulse Time

            #region Comments

            parameter = new Parameter();
            parameter.Key = "Comments";                         //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Description";              //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Comments

            #region Ground Path Cutter

            //optional parameter

            parameter = new Parameter();
            // Gpc is recomputed by GetGpcNumber from OT, FT and Format on every Save, so the
            // values set here and in the presets are overwritten when the row is saved.
            parameter.Key = "Gpc";                              //Do not localize
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;                //Do not localize or remove
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            #endregion Gpc

            #region Diagngostic, DBFR & DRPD Points

            // Presets for special profile rows, chosen by rowType; mapped rows skip the whole
            // block. Each preset writes CellValue and XmlInnerText together so the grid and the
            // XML agree. The one exception is the disturbance row, which shows Disturbance Record
            // but stores Directory and adds that display/XML pair to OT's list so the two can be
            // translated.
            if (IsProfileRow)
            {
                // Diagnostic rows are one Single Indications / Read Coil Status point at address
                // 65535. This is why import rejects ordinary rows of that type whose range reaches
                // 65535.
                if (rowType == RowType.DIAGNOSTIC)
                {
                    ((Parameter)Parameters["OT"]).CellValue =                       //Parameter values for Diagnostic Point
                                "Single Indications";
                    ((Parameter)Parameters["OT"]).XmlInnerText =
                                "Single Indications";

                    ((Parameter)Parameters["FT"]).CellValue =                       //Do not localize
                                "Read Coil Status";
                    ((Parameter)Parameters["FT"]).XmlInnerText =
                                "Read Coil Status";

                    ((Parameter)Parameters["Start"]).CellValue = "65535";
                    ((Parameter)Parameters["Start"]).XmlInnerText = "65535";

                    ((Parameter)Parameters["NPOINTS"]).CellValue =
                                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                    ((Parameter)Parameters["DIAG"]).CellValue =
                                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";

                    ((Parameter)Parameters["Comments"]).CellValue =
                                ((Parameter)Parameters["Comments"]).XmlInnerText = "Diagnostic Point Event";

                    ((Parameter)Parameters["Gpc"]).CellValue =
                                ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";
                }
                else if (rowType == RowType.DBFRPOINT)
                {
                    ((Parameter)Parameters["OT"]).CellValue =                       //Parameter values for DBFR Point
                                "Single Commands";
                    ((Parameter)Parameters["OT"]).XmlInnerText =
                                "Single Commands";

                    ((Parameter)Parameters["FT"]).CellValue =
                                "Force Single Coil";                                //Do not localize
                    ((Parameter)Parameters["FT"]).XmlInnerText =
                                "Force Single Coil";                                //Do not localize

                    ((Parameter)Parameters["Start"]).CellValue = "65534";
                    ((Parameter)Parameters["Start"]).XmlInnerText = "65534";

                    ((Parameter)Parameters["NPOINTS"]).CellValue =
                                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                    ((Parameter)Parameters["DIAG"]).CellValue =
                                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";

                    ((Parameter)Parameters["Comments"]).CellValue =
                                ((Parameter)Parameters["Comments"]).XmlInnerText = "DBFR Point";

                    ((Parameter)Parameters["Gpc"]).CellValue =
                                ((Parameter)Parameters["Gpc"]).XmlInnerText = "21";
                }
                else if (rowType == RowType.DISTRBNCEPOINT)
                {
                    //Get the DRPD parameter value
                    //Convert it to milliseconds and assign it to Polling Cycle value

                    Parameter drpdParam = (Parameter)parentStation.Parameters["DRPD"];

                    #region Do not localize

                    ((Parameter)Parameters["OT"]).CellValue =                       //Parameter values for DRPD Point
                                "Disturbance Record";
                    ((Parameter)Parameters["OT"]).XmlInnerText =
                                "Directory";
                    ((Parameter)Parameters["OT"]).DisplayList.Add(new ComboBoxRange("Disturbance Record", "Directory"));

                    ((Parameter)Parameters["Start"]).CellValue = "1";
                    ((Parameter)Parameters["Start"]).XmlInnerText = "1";

                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                    // PC is set only when the station has a DRPD entry; otherwise it stays empty.
                    if (parentStation.Parameters.Contains("DRPD"))
                    {
                        // The DRPD display text is converted and multiplied by 1000, so DRPD 5
                        // gives a PC of 5000.
                        long pc =
                            Convert.ToInt32(((Parameter)parentStation.Parameters["DRPD"]).CellValue) * 1000;
                        ((Parameter)Parameters["PC"]).CellValue = pc.ToString();
                        ((Parameter)Parameters["PC"]).XmlInnerText = pc.ToString();
                    }


                    ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                    ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;

                    ((Parameter)Parameters["Comments"]).CellValue = "";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "";

                    ((Parameter)Parameters["Gpc"]).CellValue = "1";
                    ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";

                    #endregion Do not localize
                }
                else if (!IsDiagPoint)
                {
                    ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                    ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
                }
                // Runs after the chain above, which has already removed DIAG from these rows
                // through the !IsDiagPoint branch. Both ZLOOP kinds are one Double-format
                // holding-register point with PC, SCALE and DBAND set to 0 and events on.
                if (rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["OT"]).CellValue =                       //Parameter values for ZLOOPX Point
                                "Analog Inputs";                                    //Do not localize
                    ((Parameter)Parameters["OT"]).XmlInnerText =
                                "Analog Inputs";                                    //Do not localize

                    ((Parameter)Parameters["FT"]).CellValue =
                                "Read Holding Register";                            //Do not localize
                    ((Parameter)Parameters["FT"]).XmlInnerText =
                                "Read Holding Register";                            //Do not localize

                    ((Parameter)Parameters["Format"]).CellValue =
                                "Double";                                           //Do not localize
                    ((Parameter)Parameters["Format"]).XmlInnerText =
                                "Double";                                           //Do not localize
                    // ZLOOPR uses start address 65524 and ZLOOPX uses 65525, so the two kinds
                    // never share an address.
                    if (rowType == RowType.ZLOOPR)
                    {
                        ((Parameter)Parameters["Start"]).CellValue = "65524";
                        ((Parameter)Parameters["Start"]).XmlInnerText = "65524";
                    }
                    else
                    {
                        ((Parameter)Parameters["Start"]).CellValue = "65525";
                        ((Parameter)Parameters["Start"]).XmlInnerText = "65525";
                    }

                    ((Parameter)Parameters["NPOINTS"]).CellValue =                  //Do not localize
                                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                    ((Parameter)Parameters["PC"]).CellValue =                       //Do not localize
                                ((Parameter)Parameters["PC"]).XmlInnerText = "0";

                    ((Parameter)Parameters["SCALE"]).CellValue = "0";               //Do not localize
                    ((Parameter)Parameters["SCALE"]).XmlInnerText = "0";

                    ((Parameter)Parameters["MODE"]).CellValue =                     //Do not localize
                                "False";
                    ((Parameter)Parameters["MODE"]).XmlInnerText = "0";

                    ((Parameter)Parameters["DBAND"]).CellValue =                    //Do not localize
                                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                    ((Parameter)Parameters["EVENT"]).CellValue =                    //Do not localize
                                "True";
                    ((Parameter)Parameters["EVENT"]).XmlInnerText = "1";
                    // The comment text tells the two ZLOOP kinds apart in the grid.
                    if (rowType == RowType.ZLOOPR)
                    {
                        ((Parameter)Parameters["Comments"]).CellValue =
                                    ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP R";
                    }
                    else
                    {
                        ((Parameter)Parameters["Comments"]).CellValue =
                                    ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP X";
                    }
                }
            }
            #endregion Diagngostic, DBFR & DRPD Points
        }

        /// <summary>
        /// Saves the parameter key-value pairs in the Parameters hashtable to km, set the row number and name
        /// </summary>
        /// <param name="parent">The parent station of the row</param>
        /// <param name="rowNo">Row number</param>
        /// <param name="isModify">True if modify or load, false if add</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // The basic-type guard runs before BasicType is reassigned below, so it compares the
            // kind stored on the row with the kind that the edited OT maps to. A row with mapped
            // rows or children cannot switch to an OT whose GetBasicType differs; it throws
            // instead. Only modifies are checked, because a new row has nothing that depends on it
            // yet.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0))
            {
                if (BasicType != ModbusRTUMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
                }
            }
            #region Set Gpc - Ground Path Cutter

            // The basic type is taken from the OT XML text, not the display text.
            Parameter otParam = (Parameter)Parameters["OT"];
            Parameter ftParam = (Parameter)Parameters["FT"];
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter gpc = (Parameter)Parameters["Gpc"];
            // Gpc is derived, never entered by the user: it is refreshed from the current OT, FT
            // and Format XML texts whenever the row is saved.
            gpc.XmlInnerText = ModbusRTUMasterRowDataType.GetGpcNumber(otParam.XmlInnerText, ftParam.XmlInnerText, formatParam.XmlInnerText);

            #endregion Set Gpc - Ground Path Cutter

            //Parameters saved directly into the corresponding Dictionaries need not be addessed here
            BasicType = ModbusRTUMasterRowDataType.GetBasicType(otParam.XmlInnerText);

            //Insert operation
            if (!isModify)
            {
                // Only an insert gets a new element key, built from the parent's device id and
                // this row's type, and joins the parent's ChildList. A modify keeps its key and
                // parent, so the row is never added to the parent twice.
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // The row number and name are refreshed on both insert and modify: rowNo 7 gives Name
            // Row7.
            RowNumber = rowNo;
            Name = "Row" + rowNo; //Do not localize
        }

        /// <summary>
        /// Save mapped rows
        /// </summary>
        /// <param name="parent">The parent station of the row</param>
        /// <param name="mapFromRow">The row which is being mapped to this row</param>
        /// <param name="rowNo">Row number</param>
        /// <param name="isModify">True if modify or load, false if add</param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // Gpc and BasicType are recomputed first, as in the profile-row Save, but without the
            // basic-type guard.
            Parameter otParam = (Parameter)Parameters["OT"];
            Parameter ftParam = (Parameter)Parameters["FT"];
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter gpc = (Parameter)Parameters["Gpc"];
            gpc.XmlInnerText = ModbusRTUMasterRowDataType.GetGpcNumber(otParam.XmlInnerText, ftParam.XmlInnerText, formatParam.XmlInnerText);
            BasicType = ModbusRTUMasterRowDataType.GetBasicType(otParam.XmlInnerText);
            // OFFSET is present because the mapping constructor created it; NPOINTS is this row's
            // own count of points.
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
            // maxOffsetValue is refreshed from the source row captured in the constructor (the
            // field, not the mapFromRow argument), so a source whose NPOINTS changed since
            // construction is measured by its current value. Without an NPOINTS entry, the value
            // kept from InitializeParameters stands.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)(this.mapFromRow.Parameters["NPOINTS"])).XmlInnerText) - 1;
            }
            // The offset and the point count are read from the display text, and non-numeric text
            // makes Convert.ToInt32 throw.
            int offsetValue = Convert.ToInt32(offsetParam.CellValue);
            // The last offset used must fit inside the source. With source NPOINTS 8 (max 7),
            // offset 5 with 3 points ends at 7 and passes, but 4 points end at 8 and throw
            // thenumberofpointsexceedsthelimit.
            if ((offsetValue + Convert.ToInt32(npointsParam.CellValue) - 1) <= maxOffsetValue)
            {
                //Insert operation
                if (!isModify)
                {
                    // Insert path: the key, name and parent are set as in the profile Save, and
                    // the row also records its source in MapFrom.
                    RowNumber = rowNo;
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                    Name = "Row" + rowNo; //Do not localize
                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = mapFromRow;
                    List<int> offsetValues;
                    // offsetValTable holds, per station number, every source offset already taken
                    // by that station's mapped rows. This row's range, offset to offset+NPOINTS-1,
                    // is checked against it before being added.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // For the first mapping from this station nothing can collide, so the
                        // whole range is stored as a new list.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            offsetValues = new List<int>();
                            for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                            {
                                offsetValues.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, offsetValues);
                        }
                        else
                        {
                            // Each offset is checked against the station's list, and the free ones
                            // are collected separately and added only after the whole range
                            // passes, so a collision leaves the table unchanged. Example: the
                            // station holds 0, 1 and 2; offset 2 with 2 points collides on 2 and
                            // throws, while offset 3 with 2 points adds 3 and 4.
                            offsetValues = new List<int>();
                            for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    // The row was already added to the parent's ChildList and the
                                    // source's MappedRows above, so both are undone before
                                    // throwing.
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                {
                                    offsetValues.Add(i);
                                }
                            }
                            // On success the new offsets are appended to the station's existing
                            // list, so the list grows with each mapped row of that station.
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetValues);
                        }
                    }
                    else
                    {
                        // Same collision check and append for a row that the source already lists
                        // in MappedRows, without adding it to MappedRows again.
                        offsetValues = new List<int>();
                        for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                offsetValues.Add(i);
                            }
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(offsetValues);
                    }
                    // Remembers the claimed range so a later modify can hand it to
                    // MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // On modify, the old claims, the new start and the exclusive end
                    // (offset+NPOINTS) go to the source row, and the list it returns becomes this
                    // row's claims. For example, moving to offset 6 with 2 points passes 6 and 8.
                    // Nothing moves if this instance never claimed offsets or the station has no
                    // entry.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offsetValue, (Convert.ToInt32(npointsParam.CellValue) + offsetValue));
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// This method is called when a parameter is modified. 
        /// Changes parameter value in its own Parameters Hashtable and also any other imapcted row/column value in the same XMl file.
        /// </summary>
        /// <param name="param">Parameter to modify</param>
        /// <param name="newXmlValue">New XML value</param>
        /// <param name="mode">Insert, Modify or Import</param>
        /// <param name="changedParamList">List of changed parameters</param>
        /// <returns>true if the value is successfully modified, 
        /// false otherwise</returns>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects every other parameter whose value or enabled flag this call may have
            // touched, so the caller can refresh those cells.
            changedParamList = new List<Parameter>();
            string defaultLogicName = string.Empty;
            int logicNumber;
            Parameter logicNameParam;
            // Logic-layer keys are handed to modifyLogicParameters, and the parameters it reports
            // as changed are passed on; the value itself is still stored by the common assignment
            // below.
            if ((param.Key == "LOGICEN") || (param.Key == "NAME") || (param.Key == "UPDMETH"))
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // NPOINTS edits also keep the logic name in step, but only when the row has a NAME
            // parameter; the null check covers rows without one.
            if (param.Key == "NPOINTS")
            {
                logicNameParam = (Parameter)Parameters["NAME"];
                if (logicNameParam != null)
                {
                    logicNameParam.IsCellEnabled = true;
                    // On insert, an empty logic name is first filled with a generated default, so
                    // the update below has a name to work on.
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                        {
                            logicNameParam.XmlInnerText = logicNameParam.CellValue = generateDefLogicName(parentStation);
                        }
                    }

                    // Outside LOAD and MODIFY, empty old or new counts are treated as 1, and the
                    // name is updated from the old count to the new one: changing NPOINTS from 1
                    // to 4 calls updateLogicName(name, 1, 4, station). A blank new value is
                    // therefore stored as 1 by the common assignment that follows.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        logicNumber = Convert.ToInt32(param.XmlInnerText);
                        param.CellValue = param.GetDisplayValue(newXmlValue); //Do not localize
                        param.XmlInnerText = newXmlValue;
                        logicNameParam.XmlInnerText = logicNameParam.CellValue =
                            updateLogicName(logicNameParam.XmlInnerText, logicNumber, Convert.ToInt32(
                            newXmlValue), parentStation);
                    }
                    changedParamList.Add(logicNameParam);
                }
            }
            // Only a warning dialog is shown; the comment text is stored in full.
            if (param.Key == "Comments")
            {
                if (param.XmlInnerText.Length > 48)
                {
                    MessageBox.Show(Resource.only48charactersofthecommentwillbeused, Resource.warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // The new value is stored before the OT, FT and Format branches run, because those
            // branches read the edited parameter back through Parameters and must see the new
            // text.
            param.CellValue = param.GetDisplayValue(newXmlValue); //Do not localize
            param.XmlInnerText = newXmlValue;
            // A new object type rebuilds the function-type list, re-enables every dependent cell
            // and then disables the ones that do not apply to that type. Outside LOAD and MODIFY
            // it also clears their values and writes type defaults; during LOAD and MODIFY the
            // stored values are kept and only the enabled flags are recomputed.
            if (param.Key == "OT")
            {
                Parameter otParam = (Parameter)Parameters["OT"];
                Parameter ftParam = (Parameter)Parameters["FT"];
                Parameter formatParam = (Parameter)Parameters["Format"];
                Parameter startBitParam = (Parameter)Parameters["STRTBIT"];
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
                Parameter ncharsParam = (Parameter)Parameters["NCHARS"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter dbandParam = (Parameter)Parameters["DBAND"];
                Parameter pcParam = (Parameter)Parameters["PC"];
                Parameter eventParam = (Parameter)Parameters["EVENT"];
                Parameter selreqParam = (Parameter)Parameters["SELREQ"];
                Parameter modeParam = (Parameter)Parameters["MODE"];
                Parameter soeParam = (Parameter)Parameters["SOE"];
                Parameter commTypeParam = (Parameter)Parameters["COMMTYPE"];
                Parameter commPulseTimeParam = (Parameter)Parameters["COMMPULSETIME"];
                // DIALDIAG is a station parameter. When the station has one, its XML text is
                // passed to GetFunctionTypeList along with the object type.
                Parameter dialDiagParam = (Parameter)parentStation.Parameters["DIALDIAG"];
                if (dialDiagParam != null)
                {
                    ftParam.DisplayList = ModbusRTUMasterRowDataType.GetFunctionTypeList(
                    otParam.XmlInnerText, dialDiagParam.XmlInnerText);
                }
                else
                    ftParam.DisplayList = ModbusRTUMasterRowDataType.GetFunctionTypeList(
                    newXmlValue);
                // Start is not in this list, so changing OT never changes whether the start
                // address can be edited.
                ftParam.IsCellEnabled = formatParam.IsCellEnabled = startBitParam.IsCellEnabled = true;
                scaleParam.IsCellEnabled = dbandParam.IsCellEnabled = pcParam.IsCellEnabled = true;
                eventParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = true;
                soeParam.IsCellEnabled = commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = true;
                npointsParam.IsCellEnabled = true;
                // NCHARS starts disabled for every type, and only the String case turns it back
                // on.
                ncharsParam.IsCellEnabled = false;

                // Clears every dependent display and XML value, so nothing chosen for the previous
                // object type carries over.
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    startBitParam.CellValue = scaleParam.CellValue = pcParam.CellValue = string.Empty;
                    eventParam.CellValue = modeParam.CellValue = soeParam.CellValue = string.Empty;
                    formatParam.CellValue = commTypeParam.CellValue = commPulseTimeParam.CellValue = string.Empty;
                    selreqParam.CellValue = dbandParam.CellValue = ftParam.CellValue = string.Empty;
                    startBitParam.XmlInnerText = scaleParam.XmlInnerText = pcParam.XmlInnerText = string.Empty;
                    eventParam.XmlInnerText = modeParam.XmlInnerText = soeParam.XmlInnerText = string.Empty;
                    formatParam.XmlInnerText = commTypeParam.XmlInnerText = commPulseTimeParam.XmlInnerText = string.Empty;
                    selreqParam.XmlInnerText = dbandParam.XmlInnerText = ftParam.XmlInnerText = string.Empty;
                    ncharsParam.XmlInnerText = ncharsParam.CellValue = string.Empty;
                }

                // Indications use neither scale, deadband nor commands. Their defaults are PC 1000
                // and EVENT and SOE off.
                if (otParam.XmlInnerText == "Single Indications" || otParam.XmlInnerText == "Double Indications")
                {
                    scaleParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    dbandParam.IsCellEnabled = commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        pcParam.XmlInnerText = "1000";
                        pcParam.CellValue = pcParam.GetDisplayValue(pcParam.XmlInnerText);
                        eventParam.XmlInnerText = "0";
                        eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);
                        soeParam.XmlInnerText = "0";
                        soeParam.CellValue = soeParam.GetDisplayValue(soeParam.XmlInnerText);
                    }
                }

                else if (otParam.XmlInnerText == "Analog Inputs" || otParam.XmlInnerText == "Pulse Counters")
                {
                    selreqParam.IsCellEnabled = commTypeParam.IsCellEnabled = false;
                    commPulseTimeParam.IsCellEnabled = false;
                    startBitParam.IsCellEnabled = false;
                    // Outside LOAD and MODIFY, Format was just cleared above, so this MODE test
                    // only takes effect when an existing row is loaded or modified.
                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        pcParam.XmlInnerText = "1000";
                        pcParam.CellValue = pcParam.GetDisplayValue(pcParam.XmlInnerText);
                        eventParam.XmlInnerText = "0";
                        eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);
                        modeParam.XmlInnerText = "0";
                        modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                        dbandParam.XmlInnerText = "0";
                        dbandParam.CellValue = dbandParam.GetDisplayValue(dbandParam.XmlInnerText);
                        soeParam.XmlInnerText = "0";
                        soeParam.CellValue = soeParam.GetDisplayValue(soeParam.XmlInnerText);
                    }
                }

                else if (otParam.XmlInnerText == "Single Commands")
                {
                    // Single commands leave FT, NPOINTS, SELREQ and COMMTYPE editable; SELREQ and
                    // COMMTYPE default to 0 outside LOAD and MODIFY.
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = modeParam.IsCellEnabled = soeParam.IsCellEnabled = false;
                    startBitParam.IsCellEnabled = dbandParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        selreqParam.XmlInnerText = "0";
                        selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);
                        commTypeParam.XmlInnerText = "0";
                        commTypeParam.CellValue = commTypeParam.GetDisplayValue(commTypeParam.XmlInnerText);
                    }
                }

                else if (otParam.XmlInnerText == "Double Commands")
                {
                    // Double commands also disable COMMTYPE, leaving FT, NPOINTS and SELREQ
                    // editable.
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = modeParam.IsCellEnabled = soeParam.IsCellEnabled = false;
                    startBitParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                    commTypeParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        selreqParam.XmlInnerText = "0";
                        selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);
                    }
                }

                else if (otParam.XmlInnerText == "Analog Outputs")
                {
                    // Analog outputs leave FT, Format, NPOINTS, SELREQ and MODE editable, except
                    // that MODE is off for the two single-register formats.
                    pcParam.IsCellEnabled = commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = dbandParam.IsCellEnabled = soeParam.IsCellEnabled = false;
                    scaleParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        // The scale is stored as 1 but displayed empty. The Format branch and the
                        // SCALE/LOAD case at the end keep this pairing, so an analog output's
                        // scale cell always shows blank.
                        scaleParam.XmlInnerText = "1";
                        scaleParam.CellValue = string.Empty;
                        selreqParam.XmlInnerText = "0";
                        selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);
                        modeParam.XmlInnerText = "0";
                        modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                    }
                }

                else if (otParam.XmlInnerText == "String")
                {
                    // String rows use NCHARS for their size, and NPOINTS is pinned to 1 and
                    // disabled.
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = false;
                    modeParam.IsCellEnabled = soeParam.IsCellEnabled = false;
                    startBitParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                    commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                    selreqParam.IsCellEnabled = false;
                    ncharsParam.IsCellEnabled = true;
                    npointsParam.IsCellEnabled = false;

                    // NPOINTS is set to 1 in every mode, including LOAD and MODIFY, so a stored
                    // String row can never carry another count.
                    npointsParam.XmlInnerText = npointsParam.CellValue = "1";

                    logicNameParam = (Parameter)Parameters["NAME"];

                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        npointsParam.XmlInnerText = npointsParam.CellValue = "1";
                        pcParam.XmlInnerText = pcParam.CellValue = "60000"; //60 Seconds
                        pcParam.CellValue = pcParam.GetDisplayValue(pcParam.XmlInnerText);
                        eventParam.XmlInnerText = "0";
                        eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);

                        // The old logic name is cleared so that, on insert, a fresh default is
                        // generated just below. The update call then uses counts 1 and 1 because a
                        // String row always has exactly one point.
                        if (logicNameParam != null)
                            logicNameParam.CellValue = logicNameParam.XmlInnerText = string.Empty;
                    }
                    if (logicNameParam != null)
                    {
                        logicNameParam.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                            {
                                logicNameParam.XmlInnerText = logicNameParam.CellValue = generateDefLogicName(parentStation);
                            }
                        }

                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                        {
                            logicNameParam.XmlInnerText = logicNameParam.CellValue = updateLogicName(logicNameParam.XmlInnerText,
                                1, 1, parentStation);
                        }
                        changedParamList.Add(logicNameParam);
                    }
                }

                //Enable/Disable Logic Layer Fields
                if (IsProfileRow)
                {
                    // Uses the basic type of the new OT. The four digital and analog input/output
                    // kinds enable LOGICEN and take their default logic values. Every other kind
                    // forces LOGICEN to Disable/0 and resets its logic fields through
                    // modifyLogicParameters.
                    BasicTypes basicType = ModbusRTUMasterRowDataType.GetBasicType(newXmlValue);
                    //Logic Fileds
                    Parameter logicParam = (Parameter)Parameters["LOGICEN"];
                    switch (basicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            logicParam.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                            break;
                        default:
                            logicParam.IsCellEnabled = false;
                            logicParam.CellValue = "Disable";
                            logicParam.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(logicParam, "0", this, mode));
                            break;
                    }
                    changedParamList.Add(logicParam);
                }
                // These are reported in every mode, even when their values were kept, because
                // their enabled flags were recomputed.
                changedParamList.Add(ftParam);
                changedParamList.Add(formatParam);
                changedParamList.Add(startBitParam);
                changedParamList.Add(npointsParam);
                changedParamList.Add(ncharsParam);
                changedParamList.Add(scaleParam);
                changedParamList.Add(dbandParam);
                changedParamList.Add(pcParam);
                changedParamList.Add(eventParam);
                changedParamList.Add(selreqParam);
                changedParamList.Add(modeParam);
                changedParamList.Add(soeParam);
                changedParamList.Add(commTypeParam);
                changedParamList.Add(commPulseTimeParam);
            }
            else if (param.Key == "FT")
            {
                Parameter otParam = (Parameter)Parameters["OT"];
                Parameter ftParam = (Parameter)Parameters["FT"];
                Parameter formatParam = (Parameter)Parameters["Format"];
                Parameter startBitParam = (Parameter)Parameters["STRTBIT"];
                Parameter startParam = (Parameter)Parameters["Start"];
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
                Parameter pcParam = (Parameter)Parameters["PC"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter modeParam = (Parameter)Parameters["MODE"];
                Parameter dbandParam = (Parameter)Parameters["DBAND"];
                Parameter eventParam = (Parameter)Parameters["EVENT"];
                Parameter selreqParam = (Parameter)Parameters["SELREQ"];
                logicNameParam = (Parameter)Parameters["NAME"];
                // A new function type rebuilds the format list for the OT/FT pair and re-resolves
                // the current format's display text against that list. After that, as with OT,
                // everything is re-enabled and the combinations below disable what does not apply.
                formatParam.DisplayList = ModbusRTUMasterRowDataType.GetFormatList(
                    otParam.XmlInnerText, ftParam.XmlInnerText);
                formatParam.CellValue = formatParam.GetDisplayValue(formatParam.XmlInnerText);

                startBitParam.IsCellEnabled = formatParam.IsCellEnabled = true;
                startParam.IsCellEnabled = npointsParam.IsCellEnabled = true;
                pcParam.IsCellEnabled = scaleParam.IsCellEnabled = true;
                modeParam.IsCellEnabled = dbandParam.IsCellEnabled = true;
                eventParam.IsCellEnabled = selreqParam.IsCellEnabled = true;
                // Outside LOAD and MODIFY, Format, start bit, start address and NPOINTS are
                // cleared, as is a profile row's logic name, because all of them depend on the
                // function type.
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    formatParam.CellValue = string.Empty;
                    formatParam.XmlInnerText = string.Empty;
                    startBitParam.CellValue = string.Empty;
                    startBitParam.XmlInnerText = string.Empty;
                    startParam.CellValue = string.Empty;
                    npointsParam.CellValue = string.Empty;
                    startParam.XmlInnerText = string.Empty;
                    npointsParam.XmlInnerText = string.Empty;
                    if (IsProfileRow)
                    {
                        if (logicNameParam != null) logicNameParam.XmlInnerText = logicNameParam.CellValue = string.Empty;
                    }
                }

                // The else-if order decides the case. For example, Single Indications with Read
                // Coil Status fails this first test and lands in the Read Coil Status / Read
                // Discrete Inputs branch further down, while Single Commands is matched before
                // that branch whatever its FT.
                if (otParam.XmlInnerText == "Single Indications" &&
                    (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register"))
                {
                    modeParam.IsCellEnabled = selreqParam.IsCellEnabled = false;
                    scaleParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                }

                else if ((otParam.XmlInnerText == "Analog Inputs" &&
                    (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register")) ||
                    otParam.XmlInnerText == "Pulse Counters")
                {
                    // Any Pulse Counters function lands here; Analog Inputs lands here only with a
                    // register read.
                    selreqParam.IsCellEnabled = false;
                    startBitParam.IsCellEnabled = false;
                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                }

                else if (otParam.XmlInnerText == "Analog Outputs" &&
                    (ftParam.XmlInnerText == "Force Single Register" || ftParam.XmlInnerText == "Force Multiple Registers"))
                {
                    pcParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                    scaleParam.IsCellEnabled = false;
                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                }

                else if (otParam.XmlInnerText == "Single Commands")
                {
                    scaleParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                    modeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;

                    Parameter commTypeParam = (Parameter)Parameters["COMMTYPE"];
                    Parameter commPulseTimeParam = (Parameter)Parameters["COMMPULSETIME"];
                    commTypeParam.IsCellEnabled = true;
                    // Force Single Register uses Format and a start bit instead of a command type,
                    // so COMMTYPE and its pulse time are emptied and disabled. Any other
                    // single-command FT keeps COMMTYPE, disables Format and defaults the type to 0
                    // (Latch) outside LOAD and MODIFY.
                    if (ftParam.XmlInnerText == "Force Single Register")
                    {
                        commTypeParam.XmlInnerText = commPulseTimeParam.XmlInnerText = string.Empty;
                        commTypeParam.CellValue = commPulseTimeParam.CellValue = string.Empty;
                        commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                        formatParam.IsCellEnabled = startBitParam.IsCellEnabled = true;
                    }
                    else
                    {
                        commTypeParam.IsCellEnabled = true;
                        formatParam.IsCellEnabled = false;
                        if (mode == UpdateType.LOAD && mode != UpdateType.MODIFY)
                        {
                            if (commTypeParam.XmlInnerText.CompareTo("1") != 0)
                            {
                                commPulseTimeParam.IsCellEnabled = false;
                            }
                            else
                            {
                                commPulseTimeParam.IsCellEnabled = true;
                            }
                        }
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                        {
                            commTypeParam.XmlInnerText = "0";
                            commTypeParam.CellValue = commTypeParam.GetDisplayValue(commTypeParam.XmlInnerText);
                        }
                    }
                    // Reported only here, because COMMTYPE and COMMPULSETIME are not in the common
                    // list at the end of this branch.
                    changedParamList.Add(commTypeParam);
                    changedParamList.Add(commPulseTimeParam);
                }

                else if (ftParam.XmlInnerText == "Read Coil Status" || ftParam.XmlInnerText == "Read Discrete Inputs")
                {
                    selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    scaleParam.IsCellEnabled = formatParam.IsCellEnabled = false;
                    dbandParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                }

                else if (otParam.XmlInnerText == "Double Commands")
                {
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                    modeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                }

                else if (otParam.XmlInnerText == "String")
                {
                    formatParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                    npointsParam.IsCellEnabled = false;
                    scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    dbandParam.IsCellEnabled = false;
                    selreqParam.IsCellEnabled = false;

                    // As in the OT branch, a String row is fixed to one point, and its logic name
                    // is generated on insert and then updated with counts 1 and 1.
                    npointsParam.XmlInnerText = npointsParam.CellValue = "1";


                    if (logicNameParam != null)
                    {
                        logicNameParam.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                            {
                                logicNameParam.XmlInnerText = logicNameParam.CellValue = generateDefLogicName(parentStation);
                            }
                        }

                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                        {
                            logicNameParam.XmlInnerText = logicNameParam.CellValue = updateLogicName(logicNameParam.XmlInnerText,
                                1, 1, parentStation);
                        }
                    }
                }
                else if (ftParam.XmlInnerText == "Node Diagnostic Point" || ftParam.XmlInnerText == "Channel Diagnostic Point" || ftParam.XmlInnerText == "Device Diagnostic Point" || ftParam.XmlInnerText == "Node Control")
                {
                    //Start address
                    if (ftParam.XmlInnerText == "Node Diagnostic Point")
                        startParam.XmlInnerText = startParam.CellValue = "65535";
                    else if (ftParam.XmlInnerText == "Channel Diagnostic Point")
                        startParam.XmlInnerText = startParam.CellValue = "65534";
                    else if (ftParam.XmlInnerText == "Device Diagnostic Point")
                        startParam.XmlInnerText = startParam.CellValue = "65533";
                    else if (ftParam.XmlInnerText == "Node Control")
                        startParam.XmlInnerText = startParam.CellValue = "65532";

                    //Npoints
                    npointsParam.XmlInnerText = npointsParam.CellValue = "1";

                    //Format
                    formatParam.XmlInnerText = formatParam.CellValue = "Unsigned Single Register";

                    // Start addresses are fixed per function type: Node Diagnostic Point 65535,
                    // Channel Diagnostic Point 65534, Device Diagnostic Point 65533, Node Control
                    // 65532. All four pin NPOINTS to 1, Format to Unsigned Single Register and PC
                    // to 0 in every mode, and lock those cells together with the other value
                    // cells.
                    formatParam.IsCellEnabled = startBitParam.IsCellEnabled = false;
                    npointsParam.IsCellEnabled = scaleParam.IsCellEnabled = false;
                    pcParam.IsCellEnabled = startParam.IsCellEnabled = false;
                    modeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = selreqParam.IsCellEnabled = false;
                    pcParam.XmlInnerText = "0";
                    pcParam.CellValue = pcParam.GetDisplayValue(pcParam.XmlInnerText);
                    if (logicNameParam != null)
                    {
                        logicNameParam.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                            {
                                logicNameParam.XmlInnerText = logicNameParam.CellValue = generateDefLogicName(parentStation);
                            }
                        }

                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                        {
                            logicNameParam.XmlInnerText = logicNameParam.CellValue = updateLogicName(logicNameParam.XmlInnerText,
                                1, 1, parentStation);
                        }
                        changedParamList.Add(logicNameParam);
                    }

                }
                // Unlike the OT branch, this list does not include COMMTYPE or COMMPULSETIME,
                // which only the Single Commands case reports.
                changedParamList.Add(startBitParam);
                changedParamList.Add(npointsParam);
                changedParamList.Add(pcParam);
                changedParamList.Add(scaleParam);
                changedParamList.Add(modeParam);
                changedParamList.Add(dbandParam);
                changedParamList.Add(eventParam);
                changedParamList.Add(selreqParam);
                changedParamList.Add(formatParam);
                changedParamList.Add(startParam);
                if (logicNameParam != null) changedParamList.Add(logicNameParam);
            }
            else if (param.Key == "Format")
            {
                // Format decides which of start bit, scale and mode apply. Register-to-bits
                // formats use a start bit (default 1), single-register formats use a scale
                // (default 1), and all other formats use scale and mode (defaults 1 and 0).
                Parameter otParam = (Parameter)Parameters["OT"];
                Parameter formatParam = (Parameter)Parameters["Format"];
                Parameter startBitParam = (Parameter)Parameters["STRTBIT"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter modeParam = (Parameter)Parameters["MODE"];

                // Outside LOAD and MODIFY, the three cells are re-enabled and cleared before the
                // format's own defaults are written.
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    startBitParam.IsCellEnabled = scaleParam.IsCellEnabled = modeParam.IsCellEnabled = true;
                    startBitParam.CellValue = startBitParam.XmlInnerText = string.Empty;
                    scaleParam.CellValue = scaleParam.XmlInnerText = string.Empty;
                    modeParam.CellValue = modeParam.XmlInnerText = string.Empty;
                }
                // These three formats split one register into bits, so scale and mode do not
                // apply.
                if (formatParam.XmlInnerText == "Single Register to be Mapped to SI" ||
                    formatParam.XmlInnerText == "Single Register to be Mapped to DI" ||
                    formatParam.XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    modeParam.IsCellEnabled = scaleParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        startBitParam.XmlInnerText = "1";
                        startBitParam.CellValue = startBitParam.GetDisplayValue(startBitParam.XmlInnerText);
                    }
                }
                else if (formatParam.XmlInnerText == "Signed Single Register" ||
                    formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    // Single-register formats take no start bit or combination mode; outside LOAD
                    // and MODIFY the scale defaults to 1.
                    startBitParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        scaleParam.XmlInnerText = "1";
                        scaleParam.CellValue = scaleParam.GetDisplayValue(scaleParam.XmlInnerText);
                    }
                }
                else
                {
                    // Here only LOAD keeps the stored values, so a MODIFY also resets SCALE to 1
                    // and MODE to 0.
                    startBitParam.IsCellEnabled = false;
                    if (!(mode == UpdateType.LOAD))
                    {
                        scaleParam.XmlInnerText = "1";
                        scaleParam.CellValue = scaleParam.GetDisplayValue(scaleParam.XmlInnerText);
                        modeParam.XmlInnerText = "0";
                        modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                    }
                }
                // Analog outputs have no user scale in any mode or format: the XML value stays 1
                // and the cell shows blank.
                if (otParam.XmlInnerText == "Analog Outputs")
                {
                    scaleParam.IsCellEnabled = false;
                    scaleParam.XmlInnerText = "1";
                    scaleParam.CellValue = string.Empty;
                }
                changedParamList.Add(scaleParam);
                changedParamList.Add(startBitParam);
                changedParamList.Add(modeParam);
            }
            else if (param.Key == "COMMTYPE")
            {
                // Only command type 1 (Pulse in the COMMTYPE list) needs a pulse time, and any
                // other value disables the cell. Outside LOAD and MODIFY the time is cleared and,
                // for Pulse, defaulted to 1000 ms.
                Parameter commTypeParam = (Parameter)Parameters["COMMTYPE"];
                Parameter commPulseTimeParam = (Parameter)Parameters["COMMPULSETIME"];
                commPulseTimeParam.IsCellEnabled = true;
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    commPulseTimeParam.CellValue = string.Empty;
                    commPulseTimeParam.XmlInnerText = string.Empty;
                }
                // CompareTo("1") is non-zero for every text other than exactly 1, including an
                // empty command type.
                if (commTypeParam.XmlInnerText.CompareTo("1") != 0)
                {
                    commPulseTimeParam.IsCellEnabled = false;
                }
                else
                {
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        commPulseTimeParam.CellValue = "1000";
                        commPulseTimeParam.XmlInnerText = "1000";
                    }
                }
                changedParamList.Add(commPulseTimeParam);
            }
            else if (param.Key == "SCALE" && mode == UpdateType.LOAD)
            {
                // On load, an analog output's scale keeps its XML value but shows blank, matching
                // how the OT and Format branches display it.
                Parameter otParam = (Parameter)Parameters["OT"];

                if (otParam.XmlInnerText == "Analog Outputs")
                {
                    param.CellValue = string.Empty;
                }
            }

            // Returns true on every path shown; errors reach the caller only as exceptions from
            // the calls made.
            return true;
        }

        /// <summary>
        /// Populate the parameters when import for create row in edit mode
        /// </summary>
        /// <param name="rowItem">List that contains the profile data values in the proper sequence</param>
        /// <returns>True if the row is added successfully</returns>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            // Fills the parameters of obj, not this row's own, from one imported line read by
            // position: 0 row number, 1 OT, 2 FT, 3 Format, 4 Start, 5 NPOINTS, 6 NCHARS, 7 PC, 8
            // STRTBIT, 9 SCALE, 10 MODE, 11 DBAND, 12 EVENT, 13 SELREQ, 14 COMMTYPE, 15
            // COMMPULSETIME, 16 Comments and 18 NAME. Index 17 is not read here, and the station
            // and IsValidParameter come from this row.
            Parameter otParam = (Parameter)obj.Parameters["OT"];
            Parameter ftParam = (Parameter)obj.Parameters["FT"];
            Parameter formatParam = (Parameter)obj.Parameters["Format"];
            Parameter startParam = (Parameter)obj.Parameters["Start"];
            Parameter npointsParam = (Parameter)obj.Parameters["NPOINTS"];
            Parameter ncharsParam = (Parameter)obj.Parameters["NCHARS"];
            Parameter pcParam = (Parameter)obj.Parameters["PC"];
            Parameter startbitParam = (Parameter)obj.Parameters["STRTBIT"];
            Parameter scaleParam = (Parameter)obj.Parameters["SCALE"];
            Parameter modeParam = (Parameter)obj.Parameters["MODE"];
            Parameter dbandParam = (Parameter)obj.Parameters["DBAND"];
            Parameter eventParam = (Parameter)obj.Parameters["EVENT"];
            Parameter selreqParam = (Parameter)obj.Parameters["SELREQ"];
            Parameter commTypeParam = (Parameter)obj.Parameters["COMMTYPE"];
            Parameter commPulseTimeParam = (Parameter)obj.Parameters["COMMPULSETIME"];
            Parameter commentsParam = (Parameter)obj.Parameters["Comments"];
            Parameter soeParam = (Parameter)obj.Parameters["SOE"];

            #region Object Type

            // Cells arrive as display text and are turned into XML values with GetXmlValue. OT
            // goes first because the FT list below is built from its XML value.
            otParam.CellValue = Convert.ToString(rowItem[1]);
            otParam.XmlInnerText = otParam.GetXmlValue(otParam.CellValue);
            IsValidParameter(otParam, rowItem[0]);

            #endregion Object Type

            #region Function Type

            // The FT list for this OT, and for the station's DIALDIAG setting when present, is set
            // before the imported FT text is translated.
            Parameter dialDiagParam = (Parameter)parentStation.Parameters["DIALDIAG"];
            if (dialDiagParam != null)
            {
                ftParam.DisplayList = ModbusRTUMasterRowDataType.GetFunctionTypeList(
                    otParam.XmlInnerText, dialDiagParam.XmlInnerText);
            }
            else
                ftParam.DisplayList = ModbusRTUMasterRowDataType.GetFunctionTypeList(otParam.XmlInnerText);
            ftParam.CellValue = Convert.ToString(rowItem[2]);
            ftParam.XmlInnerText = ftParam.GetXmlValue(ftParam.CellValue);
            // NCHARS starts disabled, and only the String case below turns it back on.
            ncharsParam.IsCellEnabled = false;
            IsValidParameter(ftParam, rowItem[0]);

            #endregion Function Type

            // Coil-based command and indication pairs and String rows have no data format, so
            // Format is disabled and column 3 is ignored.
            if ((otParam.XmlInnerText == "Single Commands" && ftParam.XmlInnerText == "Force Single Coil") ||
                (otParam.XmlInnerText == "Double Commands" && ftParam.XmlInnerText == "Force Multiple Coils") ||
                ((otParam.XmlInnerText == "Single Indications" || otParam.XmlInnerText == "Double Indications")
                && (ftParam.XmlInnerText == "Read Coil Status" || ftParam.XmlInnerText == "Read Discrete Inputs")) ||
                otParam.XmlInnerText == "String")
            {
                formatParam.IsCellEnabled = false;
            }

            #region Data Format

            // Format is read only while it is still enabled. Its list comes from the OT/FT pair,
            // and the chosen format then turns off start bit, scale or mode under the same rules
            // as the Format branch of ModifyParameter.
            if (formatParam.IsCellEnabled)
            {
                formatParam.DisplayList = ModbusRTUMasterRowDataType.GetFormatList(
                    otParam.XmlInnerText, ftParam.XmlInnerText);
                formatParam.CellValue = Convert.ToString(rowItem[3]);
                formatParam.XmlInnerText = formatParam.GetXmlValue(formatParam.CellValue);
                IsValidParameter(formatParam, rowItem[0]);
                if (formatParam.XmlInnerText == "Single Register to be Mapped to SI" ||
                    formatParam.XmlInnerText == "Single Register to be Mapped to DI" ||
                    formatParam.XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                }
                else if (formatParam.XmlInnerText == "Signed Single Register" ||
                    formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    modeParam.IsCellEnabled = startbitParam.IsCellEnabled = false;
                }
                else
                {
                    startbitParam.IsCellEnabled = false;
                }
                if (otParam.XmlInnerText == "Analog Outputs")
                {
                    scaleParam.IsCellEnabled = false;
                }
            }

            #endregion Data Format

            #region Deactivate invalid combinations

            // The same per-combination rules as ModifyParameter, applied to the flags only. The
            // reading steps below take a column only while its flag is still set, so a disabled
            // field keeps whatever value obj already held.
            if ((otParam.XmlInnerText == "Single Indications" || otParam.XmlInnerText == "Double Indications")
                   && (ftParam.XmlInnerText == "Read Coil Status" || ftParam.XmlInnerText == "Read Discrete Inputs"))
            {
                scaleParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                startbitParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
            }
            else if (otParam.XmlInnerText == "Single Indications" && (ftParam.XmlInnerText == "Read Holding Register"
                   || ftParam.XmlInnerText == "Read Input Register"))
            {
                scaleParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = false;
                commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
            }
            else if ((otParam.XmlInnerText == "Analog Inputs" || otParam.XmlInnerText == "Pulse Counters")
                && (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register"))
            {
                startbitParam.IsCellEnabled = selreqParam.IsCellEnabled = false;
                commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    modeParam.IsCellEnabled = false;
                }
            }
            else if (otParam.XmlInnerText == "Single Commands" && ftParam.XmlInnerText == "Force Single Coil")
            {
                scaleParam.IsCellEnabled = eventParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                startbitParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
            }
            else if (otParam.XmlInnerText == "Single Commands" && ftParam.XmlInnerText == "Force Single Register")
            {
                scaleParam.IsCellEnabled = eventParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                modeParam.IsCellEnabled = commTypeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
            }
            else if (otParam.XmlInnerText == "Double Commands" && ftParam.XmlInnerText == "Force Multiple Coils")
            {
                scaleParam.IsCellEnabled = eventParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                startbitParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                commTypeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
            }
            else if (otParam.XmlInnerText == "Analog Outputs" && ftParam.XmlInnerText == "Force Single Register")
            {
                scaleParam.IsCellEnabled = eventParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                startbitParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                commTypeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                modeParam.IsCellEnabled = false;
            }
            else if (otParam.XmlInnerText == "Analog Outputs" && ftParam.XmlInnerText == "Force Multiple Registers")
            {
                scaleParam.IsCellEnabled = eventParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                startbitParam.IsCellEnabled = commTypeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    modeParam.IsCellEnabled = false;
                }
            }
            else if (otParam.XmlInnerText == "String")
            {
                scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                soeParam.IsCellEnabled = startbitParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = npointsParam.IsCellEnabled = false;
                commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                selreqParam.IsCellEnabled = false;
                ncharsParam.IsCellEnabled = true;
            }

            #endregion Deactivate invalid combinations

            #region Start Address

            // Start and NPOINTS are always read, and are copied without translation.
            startParam.CellValue = startParam.XmlInnerText = Convert.ToString(rowItem[4]);
            IsValidParameter(startParam, rowItem[0]);

            #endregion Start Address

            #region Number of Points

            npointsParam.CellValue = npointsParam.XmlInnerText = Convert.ToString(rowItem[5]);
            IsValidParameter(npointsParam, rowItem[0]);

            #endregion Number of Points

            // For Single Indications on Read Coil Status, no imported range may reach 65535, the
            // address the diagnostic preset uses. The last address, start+NPOINTS-1, is computed
            // in Int64: start 65530 with 6 points ends at 65535 and is rejected, while 5 points
            // end at 65534 and pass.
            if (otParam.XmlInnerText == "Single Indications" && ftParam.XmlInnerText == "Read Coil Status")
            {
                if (Convert.ToInt64(startParam.XmlInnerText) <= 65535 && Convert.ToInt64(startParam.XmlInnerText) + Convert.ToInt64(npointsParam.XmlInnerText) - 1 >= 65535)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            #region Number of Characters

            // NCHARS is read only for String rows.
            if (ncharsParam.IsCellEnabled)
            {
                ncharsParam.CellValue = ncharsParam.XmlInnerText = Convert.ToString(rowItem[6]);
                IsValidParameter(ncharsParam, rowItem[0]);
            }

            #endregion Number of Characters

            #region Polling Cycle

            if (pcParam.IsCellEnabled)
            {
                // Each optional field below follows one pattern: read the column while the field
                // is enabled, substitute a default when the cell is blank, and otherwise pass it
                // to IsValidParameter. PC defaults to 1000.
                pcParam.CellValue = pcParam.XmlInnerText = Convert.ToString(rowItem[7]);
                if (string.IsNullOrEmpty(pcParam.XmlInnerText))
                {
                    pcParam.CellValue = pcParam.XmlInnerText = "1000";
                }
                else
                {
                    IsValidParameter(pcParam, rowItem[0]);
                }
            }

            #endregion Polling Cycle

            #region Start Bit

            if (startbitParam.IsCellEnabled)
            {
                // The start bit defaults to 1 and is copied without translation.
                startbitParam.CellValue = startbitParam.XmlInnerText = Convert.ToString(rowItem[8]);
                if (string.IsNullOrEmpty(startbitParam.XmlInnerText))
                {
                    startbitParam.CellValue = startbitParam.XmlInnerText = "1";
                }
                else
                {
                    IsValidParameter(startbitParam, rowItem[0]);
                }
            }

            #endregion Start Bit

            #region Scale

            if (scaleParam.IsCellEnabled)
            {
                // SCALE goes through GetXmlValue and defaults to 1 when blank.
                scaleParam.CellValue = Convert.ToString(rowItem[9]);
                scaleParam.XmlInnerText = scaleParam.GetXmlValue(scaleParam.CellValue);
                if (string.IsNullOrEmpty(scaleParam.XmlInnerText))
                {
                    scaleParam.CellValue = scaleParam.XmlInnerText = "1";
                }
                else
                {
                    IsValidParameter(scaleParam, rowItem[0]);
                }
            }

            #endregion Scale

            #region Mode

            if (modeParam.IsCellEnabled)
            {
                // MODE is translated through its False/True list and defaults to 0, with its
                // display text taken from the list.
                modeParam.CellValue = Convert.ToString(rowItem[10]);
                modeParam.XmlInnerText = modeParam.GetXmlValue(modeParam.CellValue);
                if (string.IsNullOrEmpty(modeParam.XmlInnerText))
                {
                    modeParam.XmlInnerText = "0";
                    modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(modeParam, rowItem[0]);
                }
            }

            #endregion Mode

            #region Deadband

            if (dbandParam.IsCellEnabled)
            {
                // DBAND is copied without translation and defaults to 0 in both display and XML.
                dbandParam.CellValue = dbandParam.XmlInnerText = Convert.ToString(rowItem[11]);
                if (string.IsNullOrEmpty(dbandParam.XmlInnerText))
                {
                    dbandParam.XmlInnerText = "0";
                    dbandParam.CellValue = "0";
                }
                else
                {
                    IsValidParameter(dbandParam, rowItem[0]);
                }
            }

            #endregion Deadband

            #region Event

            if (eventParam.IsCellEnabled)
            {
                // EVENT is translated through its False/True list and defaults to 0.
                eventParam.CellValue = Convert.ToString(rowItem[12]);
                eventParam.XmlInnerText = eventParam.GetXmlValue(eventParam.CellValue);
                if (string.IsNullOrEmpty(eventParam.XmlInnerText))
                {
                    eventParam.XmlInnerText = "0";
                    eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(eventParam, rowItem[0]);
                }
            }

            #endregion Event

            #region Select Required

            if (selreqParam.IsCellEnabled)
            {
                // SELREQ is translated the same way and defaults to 0.
                selreqParam.CellValue = Convert.ToString(rowItem[13]);
                selreqParam.XmlInnerText = selreqParam.GetXmlValue(selreqParam.CellValue);
                if (string.IsNullOrEmpty(selreqParam.XmlInnerText))
                {
                    selreqParam.XmlInnerText = "0";
                    selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(selreqParam, rowItem[0]);
                }
            }

            #endregion Select Required

            #region Command Type

            // COMMTYPE defaults to 0. Only an explicit 1 (Pulse) enables COMMPULSETIME and reads
            // it from column 15, defaulting to 1000 when blank; for any other type the pulse-time
            // column is skipped.
            if (commTypeParam.IsCellEnabled)
            {
                commTypeParam.CellValue = Convert.ToString(rowItem[14]);
                commTypeParam.XmlInnerText = commTypeParam.GetXmlValue(commTypeParam.CellValue);
                if (string.IsNullOrEmpty(commTypeParam.XmlInnerText))
                {
                    commTypeParam.XmlInnerText = "0";
                    commTypeParam.CellValue = commTypeParam.GetDisplayValue(commTypeParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(commTypeParam, rowItem[0]);
                    // A blank command type has already been given 0 above, so this branch, and the
                    // pulse-time read, needs a non-empty imported value.
                    if (commTypeParam.XmlInnerText == "1")
                    {
                        commPulseTimeParam.IsCellEnabled = true;
                        commPulseTimeParam.CellValue = commPulseTimeParam.XmlInnerText = Convert.ToString(rowItem[15]);
                        if (string.IsNullOrEmpty(commPulseTimeParam.XmlInnerText))
                        {
                            commPulseTimeParam.CellValue = commPulseTimeParam.XmlInnerText = "1000";
                        }
                        else
                        {
                            IsValidParameter(commPulseTimeParam, rowItem[0]);
                        }
                    }
                }
            }

            #endregion Command Type

            #region Comments

            // Comments are copied as given. The 48-character warning is shown only for edits made
            // through ModifyParameter.
            commentsParam.CellValue = commentsParam.XmlInnerText = Convert.ToString(rowItem[16]);

            #endregion Comments

            #region Common Paramaters

            // The logic name (column 18) and the row number (column 0) are passed by key to the
            // shared FillCommonParamsImportRowVals together with this row's station.
            Hashtable hst = new Hashtable();
            hst.Add("NAME", Convert.ToString(rowItem[18]));
            hst.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(hst, parentStation);

            #endregion Common Paramaters

            // Returns true whenever no step has thrown.
            return true;
        }
        #endregion Methods
    }
}
