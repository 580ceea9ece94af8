/*
 * Models one row of the SPA master point table, either a profile row built from the configuration
 * screen or a mapped row that points into a profile row at a numeric offset. Each constructor sets
 * the row's kind, fills rowColIndexTable and only then calls InitializeParameters, which builds
 * every Parameter with its grid column taken from that table and, for special row types,
 * overwrites the values with fixed presets. The two Save overloads attach the row to its parent
 * and refresh GPC and BasicType. The mapped overload also records the offsets it covers in the
 * source row's offsetValTable, one list per station, and keeps them in claimedOffsets so a later
 * modify can move them. ModifyParameter reacts to one cell edit by clearing, defaulting and
 * enabling dependent cells and recomputing NPOINTS, while FillImportingRowValues reads an imported
 * row by fixed list positions into the same parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// This class is related to SPA Master Row configurations
    /// </summary>
    class SPAMasterRow : Row
    {
        // This Dictionary stores Row and Column number against each key
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Profile row that a mapped row reads from; only the mapped constructor assigns it, and
        /// both the OFFSET setup and the mapped Save dereference it.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may use: the source row's NPOINTS minus one, or 0 when the
        /// source has no NPOINTS. A source with 8 points gives 7, so offsets 0 to 7 are allowed. It
        /// is set in InitializeParameters and refreshed by the mapped Save.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number parsed to an int and used as the key into the source row's
        /// offsetValTable; only the mapped branch of InitializeParameters assigns it, so on a
        /// profile row it stays 0.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Offsets this instance registered in the source row's offsetValTable during its first
        /// mapped Save; it stays null until that Save succeeds, and a later modify Save only moves
        /// these entries.
        /// </summary>
        private List<int> claimedOffsets;
        /// <summary>
        /// Station that owns this row; its StationNo feeds stationNo, and it is passed on for
        /// default and updated point names and for the common import step.
        /// </summary>
        private Station parentStation;
        /// <summary>
        /// Row number given to the mapped constructor; 0 makes InitializeParameters ask
        /// getNextOffsetValue for the offset, and any other value derives the offset from its
        /// distance to the source row's number.
        /// </summary>
        private int mRowNum = 0;

        #region Constructors
        // initializes the parameters of row configured from configuration screen
        public SPAMasterRow(Station pStation, bool isDiagPoint, RowType rowtype, bool isLoad)
        {
            // Profile row: BasicType stays NULL, so InitRowColIndexTable adds no OFFSET column and
            // InitializeParameters skips the offset parameter; the flags set from rowtype decide
            // which preset block InitializeParameters applies at its end.
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            BasicType = BasicTypes.NULL;
            IsProfileRow = true;
            rowType = rowtype;
            // The diagnostic and DR trigger flags are exclusive through else-if, while the ZLOOP
            // check stands on its own; InitializeParameters also reads rowType directly for the
            // counter and ZLOOP presets.
            if (rowType == RowType.DIAGNOSTIC)
                IsDiagPoint = true;
            else if (rowType == RowType.DRTRIGGER)
                IsDRtrigger = true;
            if (rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
                IsZLoop = true;
            ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = pStation;
            // The table must exist before InitializeParameters runs, because each parameter reads
            // its RowColIndex from it by key and an absent key would throw.
            InitRowColIndexTable();
            InitializeParameters();
        }

        // Initializes the parameters of mapped points
        public SPAMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            // Mapped row: BasicType, mapFromRow and mRowNum are assigned before the two init
            // calls, because InitRowColIndexTable adds the OFFSET column only for a non-NULL
            // BasicType and InitializeParameters reads mapFromRow and mRowNum to compute the
            // offset.
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            // IsDiagPoint is false for every mapped row, so InitializeParameters gives DIAG the
            // blank text and XmlIndex -1 of the non-diagnostic branch.
            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Row and column index initialization
        // This function initializes Dictionary with row and column index
        private void InitRowColIndexTable()
        {
            // Columns are numbered in insertion order: OT 0, UM 1, DT 2, DF 3, FC 4, LC 5, FD 6,
            // LD 7, the event and data pairs EN1, ED1 to EN4, ED4 as 8 to 15, TRGRDPOLL 16, DBAND
            // 17, SELREQ 18 and Comments 19. This order differs from the XmlIndex order set in
            // InitializeParameters, where DT is 1 and UM is 2.
            rowColIndexTable = new Dictionary<string, int>();
            int colIndex = 0;
            rowColIndexTable.Add("OT", colIndex++);
            rowColIndexTable.Add("UM", colIndex++);
            rowColIndexTable.Add("DT", colIndex++);
            rowColIndexTable.Add("DF", colIndex++);
            rowColIndexTable.Add("FC", colIndex++);
            rowColIndexTable.Add("LC", colIndex++);
            rowColIndexTable.Add("FD", colIndex++);
            rowColIndexTable.Add("LD", colIndex++);
            rowColIndexTable.Add("EN1", colIndex++);
            rowColIndexTable.Add("ED1", colIndex++);
            rowColIndexTable.Add("EN2", colIndex++);
            rowColIndexTable.Add("ED2", colIndex++);
            rowColIndexTable.Add("EN3", colIndex++);
            rowColIndexTable.Add("ED3", colIndex++);
            rowColIndexTable.Add("EN4", colIndex++);
            rowColIndexTable.Add("ED4", colIndex++);
            rowColIndexTable.Add("TRGRDPOLL", colIndex++);
            rowColIndexTable.Add("DBAND", colIndex++);
            rowColIndexTable.Add("SELREQ", colIndex++);
            rowColIndexTable.Add("Comments", colIndex++);

            // These keys get -1 instead of a column position and colIndex is not advanced for
            // them, so OFFSET on a mapped row takes column 20 right after Comments.
            rowColIndexTable.Add("RB", -1);
            rowColIndexTable.Add("DIAG", -1);
            // BasicType is already non-NULL here only when the mapped constructor set it
            // beforehand, so only mapped rows get an OFFSET key and the matching parameter.
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", colIndex++);
            }
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("GPC", -1);
        }
        #endregion

        #region Load Parameters

        // This function initialize parameters of row
        public override void InitializeParameters()
        {
            // Adding parameters to Parameters hash table

            // OT - Object type Parameters
            Parameter param = new Parameter();
            // Every parameter follows the same pattern: empty values, a display control with its
            // allowed list or numeric range, a grid column from rowColIndexTable and an XmlIndex
            // that places it in the saved XML. Parameters.Add rejects a key that is already
            // present, so this method can run only once per row, and the presets at the end rely
            // on every parameter having been added first.
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer the full object type list, while mapped rows get the list
            // returned for their BasicType.
            param.DisplayList = IsProfileRow ? SPAMasterRowDataType.GetRowDataTypeList() : SPAMasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            // XmlIndex runs from 0 for OT to 23 for SELREQ in an order of its own; DIAG is reset
            // to -1 further down on rows that are not diagnostic points.
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // DT - Data Type Parameters
            param = new Parameter();
            param.Key = "DT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = SPAMasterRowDataType.GetDataTypeList();
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // UM - Update Method parameter
            param = new Parameter();
            param.Key = "UM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = SPAMasterRowDataType.GetUpdateMethodList();
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Update Method";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // DF - Data Format parameter
            param = new Parameter();
            param.Key = "DF";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = SPAMasterRowDataType.GetDataFormatList();
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // FC - First Channel Number parameters
            param = new Parameter();
            param.Key = "FC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // FC accepts 0 to 999 while LC starts at 1; the Type attribute values key1 to key4 go
            // on FC, FD, LC and LD in that order.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 999));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Channel Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // LC - Last Channel Number parameters
            param = new Parameter();
            param.Key = "LC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 999));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Last Channel Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // FD - First Data Number paramter
            param = new Parameter();
            param.Key = "FD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Data numbers range from 1 to 999999, which together with the channel ranges bounds
            // the point count computed in ModifyParameter.
            param.DisplayList.Add(new TextBoxRange(1, 999999));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Data Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // LD - Last Data Number paramter          
            param = new Parameter();
            param.Key = "LD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 999999));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Last Data Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Offset is added only to mapped points
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // The station number text must parse as an integer, otherwise Convert.ToInt32
                // throws FormatException; the result is kept as the offsetValTable key for the
                // mapped Save.
                stationNo = System.Convert.ToInt32(parentStation.StationNo);

                int offSetVal;
                // The allowed offset range comes from the source row's point count: NPOINTS 8
                // gives offSetVal 7 and a range of 0 to 7, while a source without NPOINTS gives 1
                // minus 1, so only offset 0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter numOfPointsParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    // The source's NPOINTS text must be numeric here; an empty string makes
                    // Convert.ToInt32 throw FormatException.
                    offSetVal = System.Convert.ToInt32(numOfPointsParam.XmlInnerText);
                }
                else
                {
                    offSetVal = 1;
                }
                offSetVal--;
                maxOffsetValue = offSetVal;

                param.IsHeading = false;
                param.DisplayList.Add(new GlobalData.TextBoxRange(0, offSetVal));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";

                // With a known row number the offset is the distance from the source row: mRowNum
                // 12 against source RowNumber 10 gives offset 2, written to both cell and XML
                // text.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = System.Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    // Without a row number the offset comes from getNextOffsetValue, given the
                    // source row and this row's station number.
                    param.XmlInnerText = param.CellValue = System.Convert.ToString(getNextOffsetValue(mapFromRow, System.Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            // NP - Number of points Paramter
            param = new Parameter();
            // NPOINTS starts empty and disabled; ModifyParameter and the mapped Save fill it from
            // the channel and data ranges, and the presets set it to 1.
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty; // To be hidden
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // DIAG - Diagnostic Point paramter
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;// To be hided
            // DIAG starts with XML text 1 on every row; the else branch after the diagnostic
            // preset blanks it and sets XmlIndex -1 for rows that are not diagnostic points.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // RB - Reverse bit parameter
            param = new Parameter();
            param.Key = "RB";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Entry 0, Disable with XML 0, is the default that ModifyParameter and the import
            // apply by index, so it must stay first in this list.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Reverse Bit";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Event 1 - Event Parameter
            param = new Parameter();
            param.Key = "EN1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Builds 65 choices, one for each number 0 to 63 and a final NA entry with XML value
            // -1, which is what is stored when an event is left unset.
            for (int i = 0; i < 64; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.DisplayList.Add(new ComboBoxRange("NA", "-1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event 1";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Event 2 - Event Parameter
            param = new Parameter();
            param.Key = "EN2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i < 64; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.DisplayList.Add(new ComboBoxRange("NA", "-1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event 2";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Event 3 - Event Parameter
            param = new Parameter();
            param.Key = "EN3";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i < 64; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.DisplayList.Add(new ComboBoxRange("NA", "-1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event 3";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Event 4 - Event Parameter
            param = new Parameter();
            param.Key = "EN4";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i < 64; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.DisplayList.Add(new ComboBoxRange("NA", "-1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event 4";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 14;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Data 1 - Data Paramter
            param = new Parameter();
            param.Key = "ED1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Data values are limited to 0 to 3; the minRange of this first range, 0, is the
            // default the import writes for an empty data cell.
            param.DisplayList.Add(new TextBoxRange(0, 3));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data 1(Double Indications Value)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 15;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Data 2 - Data Paramter
            param = new Parameter();
            param.Key = "ED2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 3));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data 2(Double Indications Value)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 16;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Data 3 - Data Paramter
            param = new Parameter();
            param.Key = "ED3";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 3));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data 3(Double Indications Value)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 17;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Data 4 - Data Paramter
            param = new Parameter();
            param.Key = "ED4";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0,3));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data 4(Double Indications Value)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 18;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // TRGRDPOLL - Triggered Poll Parameter
            param = new Parameter();
            param.Key = "TRGRDPOLL";
            // Unlike most fields it starts with a value, Disable in the cell and 0 in the XML, so
            // a row that never touches it saves as disabled.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Triggered Poll";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 19;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // COMMENTS - Comments parameter
            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 20;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // GPC - General point configuration parameter
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // GPC is computed rather than edited: both Save overloads overwrite its XML text from
            // OT, UM, DT and DF, so the fixed GPC values in the presets below last only until the
            // next Save.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty; // To be hided
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 21;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // DBAND - Deadband parameter
            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // ModifyParameter and the import read DisplayList[0].minRange as the deadband default,
            // so this range must remain the first entry.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648.0));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 22;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // SELREQ - Select Required parameter
            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Entry 0, False with XML 0, is the default applied when the chosen object type keeps
            // this cell enabled.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 23;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            #region Setting Master protocol parameters for node diagnostic point type
            // Set the parameters of node diagnostic point if the row is Node diagnostic point

            if (IsDiagPoint)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Single Indications";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Single Indications";
                ((Parameter)Parameters["DT"]).CellValue = "I";
                ((Parameter)Parameters["DT"]).XmlInnerText = "I";
                ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                ((Parameter)Parameters["DF"]).CellValue = "Bits";
                ((Parameter)Parameters["DF"]).XmlInnerText = "Bits";

                ((Parameter)Parameters["FC"]).CellValue = "65535";
                ((Parameter)Parameters["FC"]).XmlInnerText = "65535";
                ((Parameter)Parameters["LC"]).CellValue = "65535";
                ((Parameter)Parameters["LC"]).XmlInnerText = "65535";
                ((Parameter)Parameters["FD"]).CellValue = "65535";
                ((Parameter)Parameters["FD"]).XmlInnerText = "65535";
                ((Parameter)Parameters["LD"]).CellValue = "65535";
                ((Parameter)Parameters["LD"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";


                ((Parameter)Parameters["TRGRDPOLL"]).CellValue = "Disable";
                ((Parameter)Parameters["TRGRDPOLL"]).XmlInnerText = "0";

                ((Parameter)Parameters["Comments"]).CellValue = "Node Diagnostic Point";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Node Diagnostic Point";
                ((Parameter)Parameters["GPC"]).CellValue = "1";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "1";

            }
            else 
            {
                // To be blank not to be hided otherwise it creates problem with Xml indexing while saving as point configuration window is not opened for that row
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }

            // Each preset block overwrites both cell and XML text after every parameter exists. A
            // DR trigger row gets Double Commands, output data type, polling, Bits format, all
            // four channel and data numbers at 65533, one point and GPC 149.
            if (IsDRtrigger)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Double Commands";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Double Commands";
                ((Parameter)Parameters["DT"]).CellValue = "O";
                ((Parameter)Parameters["DT"]).XmlInnerText = "O";
                ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                ((Parameter)Parameters["DF"]).CellValue = "Bits";
                ((Parameter)Parameters["DF"]).XmlInnerText = "Bits";

                ((Parameter)Parameters["FC"]).CellValue = "65533";
                ((Parameter)Parameters["FC"]).XmlInnerText = "65533";
                ((Parameter)Parameters["LC"]).CellValue = "65533";
                ((Parameter)Parameters["LC"]).XmlInnerText = "65533";
                ((Parameter)Parameters["FD"]).CellValue = "65533";
                ((Parameter)Parameters["FD"]).XmlInnerText = "65533";
                ((Parameter)Parameters["LD"]).CellValue = "65533";
                ((Parameter)Parameters["LD"]).XmlInnerText = "65533";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                

                ((Parameter)Parameters["TRGRDPOLL"]).CellValue = "Disable";
                ((Parameter)Parameters["TRGRDPOLL"]).XmlInnerText = "0";
                ((Parameter)Parameters["Comments"]).CellValue = "DR trigger";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "DR trigger";

                ((Parameter)Parameters["GPC"]).CellValue = "149";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "149";
            }
            // The two counter rows share Analog Inputs, polling, Long Integer format, channels
            // 65535 and GPC 52; this one uses data number 65531. DBAND keeps an empty cell but XML
            // text 0.
            if (rowType == RowType.SENDREQSTCNTR)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";
                ((Parameter)Parameters["DT"]).CellValue = "I";
                ((Parameter)Parameters["DT"]).XmlInnerText = "I";
                ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                ((Parameter)Parameters["DF"]).CellValue = "Long Integer";
                ((Parameter)Parameters["DF"]).XmlInnerText = "Long Integer";

                ((Parameter)Parameters["FC"]).CellValue = "65535";
                ((Parameter)Parameters["FC"]).XmlInnerText = "65535";
                ((Parameter)Parameters["LC"]).CellValue = "65535";
                ((Parameter)Parameters["LC"]).XmlInnerText = "65535";
                ((Parameter)Parameters["FD"]).CellValue = "65531";
                ((Parameter)Parameters["FD"]).XmlInnerText = "65531";
                ((Parameter)Parameters["LD"]).CellValue = "65531";
                ((Parameter)Parameters["LD"]).XmlInnerText = "65531";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["TRGRDPOLL"]).CellValue = "Disable";
                ((Parameter)Parameters["TRGRDPOLL"]).XmlInnerText = "0";
                ((Parameter)Parameters["Comments"]).CellValue = "Transmit Frame Counter";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Transmit Frame Counter";
                ((Parameter)Parameters["GPC"]).CellValue = "52";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "52";
                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

            }

            // Same as the block above except that FD and LD are 65530 and the comment text
            // differs.
            if (rowType == RowType.FAILEDRESPONSECNTR)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";
                ((Parameter)Parameters["DT"]).CellValue = "I";
                ((Parameter)Parameters["DT"]).XmlInnerText = "I";
                ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                ((Parameter)Parameters["DF"]).CellValue = "Long Integer";
                ((Parameter)Parameters["DF"]).XmlInnerText = "Long Integer";

                ((Parameter)Parameters["FC"]).CellValue = "65535";
                ((Parameter)Parameters["FC"]).XmlInnerText = "65535";
                ((Parameter)Parameters["LC"]).CellValue = "65535";
                ((Parameter)Parameters["LC"]).XmlInnerText = "65535";
                ((Parameter)Parameters["FD"]).CellValue = "65530";
                ((Parameter)Parameters["FD"]).XmlInnerText = "65530";
                ((Parameter)Parameters["LD"]).CellValue = "65530";
                ((Parameter)Parameters["LD"]).XmlInnerText = "65530";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["TRGRDPOLL"]).CellValue = "Disable";
                ((Parameter)Parameters["TRGRDPOLL"]).XmlInnerText = "0";
                ((Parameter)Parameters["Comments"]).CellValue = "Failed Frame Counter";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Failed Frame Counter";
                ((Parameter)Parameters["GPC"]).CellValue = "52";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "52";
                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

            }

            // ZLOOP rows set object type, update method, data type, Real format and one point but
            // no GPC or TRGRDPOLL, so those keep their initial values until Save computes GPC.
            if( rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR )
            {
                ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";
                ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                ((Parameter)Parameters["DT"]).CellValue = "I";
                ((Parameter)Parameters["DT"]).XmlInnerText = "I";
                ((Parameter)Parameters["DF"]).CellValue = "Real";
                ((Parameter)Parameters["DF"]).XmlInnerText = "Real";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                // ZLOOPR writes 65524 and ZLOOPX 65525 into all four channel and data numbers.
                if(rowType == RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["FC"]).CellValue = "65524";
                    ((Parameter)Parameters["FC"]).XmlInnerText = "65524";
                    ((Parameter)Parameters["FD"]).CellValue = "65524";
                    ((Parameter)Parameters["FD"]).XmlInnerText = "65524";
                    ((Parameter)Parameters["LC"]).CellValue = "65524";
                    ((Parameter)Parameters["LC"]).XmlInnerText = "65524";
                    ((Parameter)Parameters["LD"]).CellValue = "65524";
                    ((Parameter)Parameters["LD"]).XmlInnerText = "65524";
                }
                else
                {
                    ((Parameter)Parameters["FC"]).CellValue = "65525";
                    ((Parameter)Parameters["FC"]).XmlInnerText = "65525";
                    ((Parameter)Parameters["FD"]).CellValue = "65525";
                    ((Parameter)Parameters["FD"]).XmlInnerText = "65525";
                    ((Parameter)Parameters["LC"]).CellValue = "65525";
                    ((Parameter)Parameters["LC"]).XmlInnerText = "65525";
                    ((Parameter)Parameters["LD"]).CellValue = "65525";
                    ((Parameter)Parameters["LD"]).XmlInnerText = "65525";
                }

                if (rowType == RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP R";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP R";
                }
                else
                {
                    ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP X";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP X";
                }
            }
            
            #endregion

        }

        #endregion

        #region Save Parameters
        // This function is used to save people's row importing using C# datatable or at the time when station object type is added and saved
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // This check must run before BasicType is reassigned below, because it compares the
            // stored type with the one derived from the current OT text. It applies only on modify
            // and only when the row already has mapped rows or children; in that case a different
            // derived type throws before GPC or BasicType are touched.
            if (isModify &&
                (MappedRows.Count > 0 || ChildList.Count > 0) &&
                BasicType != SPAMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            Parameter ot = (Parameter)Parameters["OT"];
            Parameter um = (Parameter)Parameters["UM"];
            Parameter dt = (Parameter)Parameters["DT"];
            Parameter df = (Parameter)Parameters["DF"];
            
            Parameter gpc = (Parameter)Parameters["GPC"];
            // GPC is rebuilt from the four selector values on every save, so any preset or earlier
            // GPC text is replaced here.
            gpc.XmlInnerText = SPAMasterRowDataType.GetGpcNumber(ot.XmlInnerText, um.XmlInnerText, dt.XmlInnerText, df.XmlInnerText);

            // BasicType now follows the current OT text; the next modify Save compares against
            // this value.
            BasicType = SPAMasterRowDataType.GetBasicType(ot.XmlInnerText);

            // Only the first save, with isModify false, creates a key and links the parent; each
            // such call adds the row to parent.ChildList, so later saves must pass isModify true.
            if (!isModify)
            {
                // The key is built from element type, protocol type and the device ID read from
                // the parent's key, so the parent must already hold a key.
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // Row number and name are set on new and modified saves alike: rowNo 7 gives the name
            // Row7.
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        // This function is used to save people's row importing using C# datatable or at the time when mapping is done
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // The mapped overload refreshes GPC, NPOINTS and BasicType first, then checks the
            // offset range against the source row; only a new map registers offsets, while a
            // modify hands its earlier offsets to the source row to move.
            Parameter ot = (Parameter)Parameters["OT"];
            Parameter um = (Parameter)Parameters["UM"];
            Parameter dt = (Parameter)Parameters["DT"];
            Parameter df = (Parameter)Parameters["DF"];

            Parameter gpc = (Parameter)Parameters["GPC"];
            gpc.XmlInnerText = SPAMasterRowDataType.GetGpcNumber(ot.XmlInnerText, um.XmlInnerText, dt.XmlInnerText, df.XmlInnerText);

            Parameter numpt = (Parameter)Parameters["NPOINTS"];
            // NPOINTS CellValue and XmlInnerText are recomputed from the row's own channel and data
            // ranges before the offset check below.
            numpt.CellValue = numpt.XmlInnerText = GetNumberOfPoints().ToString();

            BasicType = SPAMasterRowDataType.GetBasicType(ot.XmlInnerText);

            // This overload reads the OFFSET parameter that only the mapped constructor creates,
            // so it is meant for mapped rows.
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter numOfPointsParam = (Parameter)Parameters["NPOINTS"];
           
            // The source's point count may have changed since construction, so the maximum is
            // recomputed from its NPOINTS; without NPOINTS the value from construction is kept.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = System.Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            // The offset is read from the cell text, so it must parse as an integer.
            int offSetVal = System.Convert.ToInt32(offsetParam.CellValue);
            
            // The offset plus the point count must fit inside the source row. For example, offset
            // 5 with 3 points uses offsets 5, 6 and 7, which needs maxOffsetValue of at least 7,
            // meaning the source NPOINTS is at least 8. This check reads NPOINTS.CellValue, which
            // was set together with the XmlInnerText above.
            if (offSetVal + System.Convert.ToInt32(numOfPointsParam.CellValue) - 1 <= maxOffsetValue)
            {
                // On modify none of the key, parent or MapFrom is touched; GPC, NPOINTS and
                // BasicType are refreshed and the row's offsets are swapped for the new range.
                if (!isModify)
                {   // This condition is not executed if row is being modified, only executed for new map
                    // Unlike the profile Save, RowNumber and Name are assigned only here, so a
                    // modify keeps the row number and name from the first save.
                    RowNumber = rowNo;
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                    Name = "Row" + rowNo;

                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = mapFromRow;

                    if (!mapFromRow.MappedRows.Contains(this))
                    {   //This condition is executed when the row you are saving was not mapped earlier
                        mapFromRow.MappedRows.Add(this);
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {   // This condition is executed when there is no mapping from the station you are trying to 
                            // save this row and there is no mapping of this row from any station
                            // hence we are adding a new list agaist the given station
                            List<int> offsetValues = new List<int>();

                            // The loop bound is offset plus count, exclusive: offset 2 with 3
                            // points stores 2, 3 and 4 for this station.
                            for (int i = offSetVal; i < System.Convert.ToInt32(numOfPointsParam.CellValue) + offSetVal; ++i)
                            {
                                offsetValues.Add(i);
                            }

                            // offsetValTable holds one list per station number, so two stations
                            // may map the same offsets of one source row while one station may not
                            // map an offset twice.
                            mapFromRow.offsetValTable.Add(stationNo, offsetValues);
                        }
                        else
                        {   // This condition is executed when either, the row you are saving is already mapped from some other station/stations 
                            // or if it was mapped earlier from the same station
                            // and now you are attempting to map the same row from the same station again
                            List<int> offsetValues = new List<int>();

                            // Offsets are checked one by one against this station's list and
                            // collected in a local list; the station list is extended only after
                            // the whole range passes, so a clash at offset 4 in the range 3 to 5
                            // leaves the table unchanged.
                            for (int i = offSetVal; i < System.Convert.ToInt32(numOfPointsParam.CellValue) + offSetVal; ++i)
                            {
                                // A clash aborts the map: the row is removed from the parent's
                                // children and from the source's mapped rows, both of which were
                                // added above, and then the exception is thrown.
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    // This is executed if the row has already been mapped earlier from the same station
                                    // for the same row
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

                    }
                    else
                    {   // This condition is executed if the row you are saving is already mapped from some other station/stations but not from the same station
                        // This path indexes the station's list directly instead of testing for it,
                        // so it relies on a list for stationNo already being present.
                        List<int> offsetValues = new List<int>();

                        for (int i = offSetVal; i < System.Convert.ToInt32(numOfPointsParam.CellValue) + offSetVal; ++i)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                // Same rollback as in the branch above before throwing.
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }

                            offsetValues.Add(i);
                        }


                        mapFromRow.offsetValTable[stationNo].AddRange(offsetValues);
                    }
                    // The exact range just registered is kept so that a later modify Save can pass
                    // it to MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = offSetVal; i < System.Convert.ToInt32(numOfPointsParam.CellValue) + offSetVal; ++i)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // On modify, the old claimed range plus the new start and exclusive end go to
                    // the source row's MoveMappedOffsets, and its result becomes the new claimed
                    // list; offset 4 with 2 points passes 4 and 6. A row whose claimedOffsets is
                    // still null, or whose station has no list, leaves the table untouched.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offSetVal, System.Convert.ToInt32(numOfPointsParam.CellValue) + offSetVal);
                }
            }
            else
            {   // This condition is executed when the number of points and profile row offset exceeds the number of rows available
                // Reached when offset plus count overruns the source, for example offset 6 with 3
                // points needs offset 8 while maxOffsetValue is 7.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }
        #endregion

        #region Modify Row on specific parameter change, keep your logic in this function
        // This function is called when any of the parameters of the row changes
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            //init list
            changedParamList = new List<Parameter>();

            // Call logic modify parameters if the parameter is either of these
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                // Logic-related keys go to modifyLogicParameters first, and the parameters it
                // reports are added to the output list before the edited parameter's own value is
                // written.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // Update new values to parameter
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // The edited parameter takes the new XML value and its display text before any branch
            // runs, so branches that read Parameters already see it. At most one of the OT, UM, FC
            // and FD branches can match, but the NPOINTS and name refresh at the end runs for
            // every key.
            param.XmlInnerText = newXmlValue;

            // An object type change resets the row: outside LOAD mode all dependent cells are
            // cleared and re-enabled, then the cells the new type does not use are disabled again.
            // In LOAD mode the stored values stay and only the disabling below is applied.
            if (param.Key == "OT")
            {
                #region OT parameter
                //set parameters
                // Take the parameter you want to change further
                Parameter um = (Parameter)Parameters["UM"];
                Parameter dt = (Parameter)Parameters["DT"];
                Parameter df = (Parameter)Parameters["DF"];
                Parameter fc = (Parameter)Parameters["FC"];
                Parameter lc = (Parameter)Parameters["LC"];
                Parameter fd = (Parameter)Parameters["FD"];
                Parameter ld = (Parameter)Parameters["LD"];
                Parameter en1 = (Parameter)Parameters["EN1"];
                Parameter en2 = (Parameter)Parameters["EN2"];
                Parameter en3 = (Parameter)Parameters["EN3"];
                Parameter en4 = (Parameter)Parameters["EN4"];
                Parameter ed1 = (Parameter)Parameters["ED1"];
                Parameter ed2 = (Parameter)Parameters["ED2"];
                Parameter ed3 = (Parameter)Parameters["ED3"];
                Parameter ed4 = (Parameter)Parameters["ED4"];
                Parameter rb = (Parameter)Parameters["RB"];
                Parameter deadBand = (Parameter)Parameters["DBAND"];
                Parameter selReqParam = (Parameter)Parameters["SELREQ"];

                

                // FC and the other selectors are cleared too, while OT and NPOINTS keep their
                // text; this blanket re-enable must come before the type-specific disabling that
                // follows.
                if (mode != UpdateType.LOAD)
                {
                    // clear values
                    um.CellValue = dt.CellValue = df.CellValue = string.Empty;
                    lc.CellValue = fd.CellValue = ld.CellValue = string.Empty;
                    en1.CellValue = en2.CellValue = en3.CellValue = en4.CellValue = ed1.CellValue = ed2.CellValue = ed3.CellValue = ed4.CellValue =  rb.CellValue = string.Empty;
                    fc.CellValue = deadBand.CellValue = selReqParam.CellValue = string.Empty;

                    um.XmlInnerText = dt.XmlInnerText = df.XmlInnerText = string.Empty;
                    lc.XmlInnerText = fd.XmlInnerText = ld.XmlInnerText = string.Empty;
                    en1.XmlInnerText = en2.XmlInnerText = en3.XmlInnerText = en4.XmlInnerText = ed1.XmlInnerText = ed2.XmlInnerText = ed3.XmlInnerText = ed4.XmlInnerText =  rb.XmlInnerText= string.Empty;
                    fc.XmlInnerText = deadBand.XmlInnerText = selReqParam.XmlInnerText = string.Empty;

                    // enable the parts again
                    um.IsCellEnabled = dt.IsCellEnabled = df.IsCellEnabled = true;
                    lc.IsCellEnabled = fd.IsCellEnabled = ld.IsCellEnabled = true;
                    en1.IsCellEnabled = en2.IsCellEnabled = en3.IsCellEnabled = en4.IsCellEnabled = ed1.IsCellEnabled = ed2.IsCellEnabled = ed3.IsCellEnabled = ed4.IsCellEnabled = rb.IsCellEnabled = true;
                    deadBand.IsCellEnabled = selReqParam.IsCellEnabled =true;
                }


                // Analog objects and commands lose UM, LC, LD, events, data and reverse bit. Pulse
                // Counters is in this list but in neither sub-case below, so outside LOAD both
                // DBAND and SELREQ stay enabled and both receive defaults.
                if (newXmlValue == "Analog Inputs" ||
                    newXmlValue == "Pulse Counters" ||
                    newXmlValue == "Object Commands" ||
                    newXmlValue == "Analog Outputs" ||
                    newXmlValue == "Double Commands")
                {
                    // disable the parts for analog objects
                    um.IsCellEnabled = lc.IsCellEnabled = ld.IsCellEnabled = false;
                    en1.IsCellEnabled = en2.IsCellEnabled = en3.IsCellEnabled = en4.IsCellEnabled = false;
                    ed1.IsCellEnabled = ed2.IsCellEnabled = ed3.IsCellEnabled = ed4.IsCellEnabled = false;
                    rb.IsCellEnabled = false;


                    if (newXmlValue == "Analog Inputs")
                    {
                        // for analog input enable only DEADBAND
                        selReqParam.IsCellEnabled = false;
                    }
                    else if (newXmlValue == "Object Commands" ||
                             newXmlValue == "Analog Outputs" ||
                             newXmlValue == "Double Commands")
                    {
                        // for object commands or analog output, enable only SELTREQ
                        deadBand.IsCellEnabled = false;
                    }


                    // Defaults go only to cells that stayed enabled: an Analog Input gets DBAND 0
                    // from its range's minimum, a command or analog output gets SELREQ False with
                    // XML 0.
                    if (mode != UpdateType.LOAD)
                    {
                        //set update method as polling
                        um.CellValue = "Update by Polling";
                        um.XmlInnerText = "Update by Polling";
                        //can have deafult value in case of analog input and analog output object
                        if (deadBand.IsCellEnabled)
                        {
                            deadBand.CellValue = ((GlobalData.TextBoxRange)deadBand.DisplayList[0]).minRange.ToString();
                            deadBand.XmlInnerText = ((GlobalData.TextBoxRange)deadBand.DisplayList[0]).minRange.ToString();
                        }
                        if (selReqParam.IsCellEnabled)
                        {
                            selReqParam.CellValue = ((GlobalData.ComboBoxRange)selReqParam.DisplayList[0]).displayText;
                            selReqParam.XmlInnerText = ((GlobalData.ComboBoxRange)selReqParam.DisplayList[0]).xmlText;
                        }
                    }
                }

                // Indications keep UM and the event cells enabled but never use DBAND or SELREQ;
                // outside LOAD these two were cleared above, so they end empty and locked.
                if (newXmlValue == "Single Indications" || newXmlValue == "Double Indications")
                {
                    // deadband and select required are not used for indications
                    deadBand.IsCellEnabled = selReqParam.IsCellEnabled = false;                                        
                }

                // Only profile rows handle logic here; this block reads the LOGICEN parameter and
                // so expects it on every profile row whose OT is edited.
                if (IsProfileRow)
                {
                    BasicTypes basicType = SPAMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter logicParm = (Parameter)Parameters["LOGICEN"];

                    // For the four digital and analog basic types logic is enabled and its values
                    // come from getLogicParameterValues, whose results join the output list.
                    if (basicType == BasicTypes.DIGITAL_OUTPUT || basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.ANALOG_OUTPUT || basicType == BasicTypes.ANALOG_INPUT)
                    {
                        logicParm.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        logicParm.IsCellEnabled = false;
                        // Any other basic type forces LOGICEN to Disable with XML 0 and then runs
                        // modifyLogicParameters with 0, the same call a LOGICEN edit makes at the
                        // top of this method.
                        logicParm.CellValue = "Disable";
                        logicParm.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicParm, "0", this, mode));
                    }
                    changedParamList.Add(logicParm);
                }

                //add to output list                             
                changedParamList.Add(um);
                // Every dependent parameter is reported, changed or not, so the caller receives
                // the full set whose value or enabled flag this branch may have touched.
                changedParamList.Add(dt);
                changedParamList.Add(df);
                changedParamList.Add(fc);
                changedParamList.Add(lc);
                changedParamList.Add(fd);
                changedParamList.Add(ld);
                changedParamList.Add(en1);
                changedParamList.Add(en2);
                changedParamList.Add(en3);
                changedParamList.Add(en4);
                changedParamList.Add(ed1);
                changedParamList.Add(ed2);
                changedParamList.Add(ed3);
                changedParamList.Add(ed4);
                changedParamList.Add(rb);
                changedParamList.Add(deadBand);
                changedParamList.Add(selReqParam);

                #endregion
            }

            if (param.Key == "UM")
            {
                #region UM Parameters

                //set parameters
                Parameter ot = (Parameter)Parameters["OT"];
                // An update method change first re-enables the channel, data, event and reverse
                // bit cells and then disables per method below; DBAND and SELREQ are not touched
                // here and keep the state the OT branch left.
                Parameter um = (Parameter)Parameters["UM"];
                Parameter dt = (Parameter)Parameters["DT"];
                Parameter df = (Parameter)Parameters["DF"];
                Parameter fc = (Parameter)Parameters["FC"];
                Parameter lc = (Parameter)Parameters["LC"];
                Parameter fd = (Parameter)Parameters["FD"];
                Parameter ld = (Parameter)Parameters["LD"];
                Parameter en1 = (Parameter)Parameters["EN1"];
                Parameter en2 = (Parameter)Parameters["EN2"];
                Parameter en3 = (Parameter)Parameters["EN3"];
                Parameter en4 = (Parameter)Parameters["EN4"];
                Parameter ed1 = (Parameter)Parameters["ED1"];
                Parameter ed2 = (Parameter)Parameters["ED2"];
                Parameter ed3 = (Parameter)Parameters["ED3"];
                Parameter ed4 = (Parameter)Parameters["ED4"];
                Parameter rb = (Parameter)Parameters["RB"];
                Parameter chName = (Parameter)Parameters["NAME"];

                //set the mutability of the parameters to true
                um.IsCellEnabled = dt.IsCellEnabled = df.IsCellEnabled = true;
                lc.IsCellEnabled = fd.IsCellEnabled = ld.IsCellEnabled = true;
                en1.IsCellEnabled = en2.IsCellEnabled = en3.IsCellEnabled = en4.IsCellEnabled = ed1.IsCellEnabled = ed2.IsCellEnabled = ed3.IsCellEnabled = ed4.IsCellEnabled =  rb.IsCellEnabled = true;

                // flush new point name if rows have been already there.
                if (mode != UpdateType.LOAD  && mode != UpdateType.INSERT)
                {
                    // Outside LOAD and INSERT, UM, the events, data and reverse bit are wiped, and
                    // the point name cell is emptied and locked; the NAME XML text is kept, and
                    // the block at the end re-enables NAME once the four ranges are valid.
                    um.CellValue = string.Empty;
                    um.XmlInnerText = string.Empty;
                    en1.CellValue = en2.CellValue = en3.CellValue = en4.CellValue = ed1.CellValue = ed2.CellValue = ed3.CellValue = ed4.CellValue = rb.CellValue = string.Empty;
                    en1.XmlInnerText = en2.XmlInnerText = en3.XmlInnerText = en4.XmlInnerText = ed1.XmlInnerText = ed2.XmlInnerText = ed3.XmlInnerText = ed4.XmlInnerText = rb.XmlInnerText = string.Empty;
                    chName.CellValue = string.Empty;
                    chName.IsCellEnabled = false;
                    changedParamList.Add(chName);
                }


                //code for diabling parameters for event based objects
                if (ot.XmlInnerText == "Single Indications" || ot.XmlInnerText == "Double Indications")
                {
                    // Event and Polling uses one channel and one data number, so LC and LD are
                    // cleared and locked; later FC and FD edits copy their XML text into them.
                    if (newXmlValue == "Event and Polling")
                    {
                        // for event and polling disable last channel and last data
                        lc.IsCellEnabled = false;
                        ld.IsCellEnabled = false;
                        if (mode != UpdateType.LOAD)
                        {
                            // Events default to NA with XML -1 and data to 0; the reverse bit
                            // takes entry 0 of its list, Disable with XML 0.
                            en1.CellValue = en2.CellValue = en3.CellValue = en4.CellValue = "NA";
                            en1.XmlInnerText = en2.XmlInnerText = en3.XmlInnerText = en4.XmlInnerText = "-1";
                            ed1.CellValue = ed2.CellValue = ed3.CellValue = ed4.CellValue = "0";
                            ed1.XmlInnerText = ed2.XmlInnerText = ed3.XmlInnerText = ed4.XmlInnerText = "0";
                            rb.CellValue = ((GlobalData.ComboBoxRange)rb.DisplayList[0]).displayText;
                            rb.XmlInnerText = ((GlobalData.ComboBoxRange)rb.DisplayList[0]).xmlText;
                            // Clear last channel and last data
                            lc.XmlInnerText = lc.CellValue = string.Empty;
                            ld.XmlInnerText = ld.CellValue = string.Empty;

                            // DT and DF are defaulted only when empty, so a value already chosen
                            // survives; entry 0 of each list is used.
                            if (String.IsNullOrEmpty(dt.XmlInnerText))
                            {
                                dt.CellValue = ((GlobalData.ComboBoxRange)dt.DisplayList[0]).displayText;
                                dt.XmlInnerText = ((GlobalData.ComboBoxRange)dt.DisplayList[0]).xmlText;
                            }

                            if (String.IsNullOrEmpty(df.XmlInnerText))
                            {
                                df.CellValue = ((GlobalData.ComboBoxRange)df.DisplayList[0]).displayText;
                                df.XmlInnerText = ((GlobalData.ComboBoxRange)df.DisplayList[0]).xmlText;
                            }
                        }
                    }
                    else if (newXmlValue == "Event Consume")
                    {
                        //for event consume disable data type, data fomat, first data, last channel and last data
                        dt.IsCellEnabled = false;
                        df.IsCellEnabled = false;
                        fd.IsCellEnabled = false;
                        lc.IsCellEnabled = false;
                        ld.IsCellEnabled = false;
                        // Event Consume keeps only FC editable among the ranges; the FC branch
                        // later sets LC to FC and FD and LD to 1, so FC 20 gives LC 20, FD 1, LD 1
                        // and one point.
                        if (mode != UpdateType.LOAD)
                        {
                            dt.CellValue = dt.XmlInnerText = string.Empty;
                            df.CellValue = df.XmlInnerText = string.Empty;
                            fd.CellValue = fd.XmlInnerText = string.Empty;
                            ld.CellValue = ld.XmlInnerText = string.Empty;
                            lc.XmlInnerText = lc.CellValue = string.Empty;
                            en1.CellValue = en2.CellValue = en3.CellValue = en4.CellValue = "NA";
                            en1.XmlInnerText = en2.XmlInnerText = en3.XmlInnerText = en4.XmlInnerText = "-1";
                            ed1.CellValue = ed2.CellValue = ed3.CellValue = ed4.CellValue = "0";
                            ed1.XmlInnerText = ed2.XmlInnerText = ed3.XmlInnerText = ed4.XmlInnerText = "0";
                            rb.CellValue = ((GlobalData.ComboBoxRange)rb.DisplayList[0]).displayText;
                            rb.XmlInnerText = ((GlobalData.ComboBoxRange)rb.DisplayList[0]).xmlText;
                        }
                    }
                    else if (newXmlValue == "Update by Polling")
                    {
                        // for polling disable events and reverse bit

                        en1.IsCellEnabled = false;
                        en2.IsCellEnabled = false;
                        en3.IsCellEnabled = false;
                        en4.IsCellEnabled = false;
                        ed1.IsCellEnabled = false;
                        ed2.IsCellEnabled = false;
                        ed3.IsCellEnabled = false;
                        ed4.IsCellEnabled = false;
                        rb.IsCellEnabled = false;

                        // Polling indications keep both ranges editable and lose only events, data
                        // and reverse bit; DT and DF get entry 0 when empty, in every mode
                        // including LOAD.
                        if (String.IsNullOrEmpty(dt.XmlInnerText))
                        {
                            dt.CellValue = ((GlobalData.ComboBoxRange)dt.DisplayList[0]).displayText;
                            dt.XmlInnerText = ((GlobalData.ComboBoxRange)dt.DisplayList[0]).xmlText;
                        }

                        if (String.IsNullOrEmpty(df.XmlInnerText))
                        {
                            df.CellValue = ((GlobalData.ComboBoxRange)df.DisplayList[0]).displayText;
                            df.XmlInnerText = ((GlobalData.ComboBoxRange)df.DisplayList[0]).xmlText;
                        }
                    }
                }
                //save parameter to change list
                um.CellValue = newXmlValue;
                // UM is written back here because the wipe above may have emptied it after it was
                // set at the top of the method; the cell receives the raw XML value rather than a
                // looked-up display text.
                um.XmlInnerText = newXmlValue;
                //add to output list           
                changedParamList.Add(um);
                changedParamList.Add(dt);
                changedParamList.Add(df);
                changedParamList.Add(fc);
                changedParamList.Add(lc);
                changedParamList.Add(fd);
                changedParamList.Add(ld);
                changedParamList.Add(en1);
                changedParamList.Add(en2);
                changedParamList.Add(en3);
                changedParamList.Add(en4);
                changedParamList.Add(ed1);
                changedParamList.Add(ed2);
                changedParamList.Add(ed3);
                changedParamList.Add(ed4);
                changedParamList.Add(rb);
                #endregion
            }

            if (param.Key == "FC")
            {
                #region FCn parameters
                //set parameters
                Parameter lc = (Parameter)Parameters["LC"];
                // FC edits are mirrored into LC depending on UM, and never in LOAD mode; only the
                // XML text of LC changes, its cell text stays as it was.
                Parameter um = (Parameter)Parameters["UM"];

                //sync fields on update of other fields
                if (um.XmlInnerText == "Event and Polling" && mode != UpdateType.LOAD)
                {
                    lc.XmlInnerText = newXmlValue;
                }

                Parameter fd, ld;
                fd = (Parameter)Parameters["FD"];
                ld = (Parameter)Parameters["LD"];
                if (um.XmlInnerText == "Event Consume" && mode != UpdateType.LOAD)
                {
                    lc.XmlInnerText = newXmlValue;
                    // Event Consume fixes FD and LD to 1, so the row covers a single data number,
                    // and both are added to the output list.
                    fd.XmlInnerText = ld.XmlInnerText = "1";
                    changedParamList.Add(fd);
                    changedParamList.Add(ld);
                }
                // LC is reported even when unchanged, and the polling case below may add it a
                // second time.
                changedParamList.Add(lc);

                // Set this logic only if single ind or double ind
                if (um.XmlInnerText == "Update by Polling" && mode != UpdateType.LOAD)
                {
                    string objType = ((Parameter)Parameters["OT"]).XmlInnerText;
                    // Polling copies FC into LC only for non-indication objects; indications keep
                    // a separate last channel, so their range stays as entered.
                    if ((objType != "Single Indications") && (objType != "Double Indications"))
                    {
                        lc.XmlInnerText = newXmlValue;
                        changedParamList.Add(lc);
                    }
                }

                #endregion

            }

            if (param.Key == "FD")
            {
                #region FD parameters
                //set parameters
                Parameter ld = (Parameter)Parameters["LD"];
                // Same mirroring of FD into LD as for channels, with no Event Consume case because
                // that method fixes both data numbers to 1 in the FC branch.
                Parameter um = (Parameter)Parameters["UM"];

                //sync fields on update of other fields

                if (um.XmlInnerText == "Event and Polling" && mode != UpdateType.LOAD)
                {
                    ld.XmlInnerText = newXmlValue;
                }

                changedParamList.Add(ld);

                // Set this logic only if single ind or double ind

                if (um.XmlInnerText == "Update by Polling" && mode != UpdateType.LOAD)
                {
                    string objType = ((Parameter)Parameters["OT"]).XmlInnerText;
                    if ((objType != "Single Indications") && (objType != "Double Indications"))
                    {
                        ld.XmlInnerText = newXmlValue;
                        changedParamList.Add(ld);
                    }
                }
                #endregion
            }

            //this logic changes the num of point values if there is change in first channel, last channel, first data, last data values.
            Parameter fc1 = (Parameter)Parameters["FC"];
            // After any edit, NPOINTS and the point name are refreshed only when all four range
            // texts are filled and ordered, FC not above LC and FD not above LD; non-numeric text
            // makes Convert.ToInt32 throw.
            Parameter lc1 = (Parameter)Parameters["LC"];
            Parameter fd1 = (Parameter)Parameters["FD"];
            Parameter ld1 = (Parameter)Parameters["LD"];

            if (!String.IsNullOrEmpty(fc1.XmlInnerText) &&
                !String.IsNullOrEmpty(lc1.XmlInnerText) &&
                !String.IsNullOrEmpty(fd1.XmlInnerText) &&
                !String.IsNullOrEmpty(ld1.XmlInnerText))
            {
                if (Convert.ToInt32(fc1.XmlInnerText) <= Convert.ToInt32(lc1.XmlInnerText) &&
                    Convert.ToInt32(fd1.XmlInnerText) <= Convert.ToInt32(ld1.XmlInnerText))
                {
                    Parameter p = (Parameter)Parameters["NAME"];
                    // NAME is looked up and tested for null; when present it is enabled as soon as
                    // the ranges are valid.
                    if (p != null)
                    {
                        p.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            // In case point name was not modified before inserting row, it will generate
                            // default logic name and update channel name of the row
                            if (String.IsNullOrEmpty(p.XmlInnerText))
                            {
                                p.CellValue = p.XmlInnerText = generateDefLogicName(parentStation);
                            }
                        }

                        // if the mode is load or modify, then don't change point name, keep the one originally saved
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !String.IsNullOrEmpty(p.XmlInnerText))
                        {
                            Parameter np = (Parameter)Parameters["NPOINTS"];

                            String oldValue = np.XmlInnerText;
                            // An empty NPOINTS counts as 1 point, the size the name update starts
                            // from.
                            if (String.IsNullOrEmpty(np.XmlInnerText)) oldValue = "1";

                            // Logic simply changes number of points calculated.
                            String newValue = Convert.ToString((Convert.ToInt64(lc1.XmlInnerText) - Convert.ToInt64(fc1.XmlInnerText) + 1) *
                                (Convert.ToInt64(ld1.XmlInnerText) - Convert.ToInt64(fd1.XmlInnerText) + 1));


                            // The count is the product of the channel and data spans: FC 3, LC 5,
                            // FD 10, LD 11 gives 3 times 2, so 6. It is computed in Int64; within
                            // the ranges FC 0 to 999 and FD 1 to 999999 the largest product, 1000
                            // times 999999, still fits the Int32 conversion below.
                            np.CellValue = np.XmlInnerText = newValue;
                            // updateLogicName gets the current name, the old and new point counts
                            // and the station, and its result replaces both name texts.
                            p.CellValue = p.XmlInnerText = updateLogicName(p.XmlInnerText, Convert.ToInt32(oldValue), Convert.ToInt32(newValue), parentStation);
                        }
                        // NAME is reported whenever the ranges are valid, even when its text did
                        // not change.
                        changedParamList.Add(p);
                    }
                }
            }

            // Returns true on every path that completes; problems surface only as exceptions.
            return true;
        }
        #endregion Modify Row on specific parameter change

        #region Fill values while storing information in Datatable while Import is done
        /// This function when rows are being imported into SPA Master
        public override bool FillImportingRowValues(List<String> rowItem, Row obj) {
            #region Parameters
            // Import fills the parameters of obj from one parsed row: position 0 is the row number
            // passed to every IsValidParameter call and used as ROWNO, positions 1 to 20 follow
            // the grid columns shifted by one, and 22 holds the point name. OT and UM are read
            // first because their values set the enabled flags that decide which later cells are
            // read at all.
            Parameter ot = (Parameter)obj.Parameters["OT"];
            Parameter um = (Parameter)obj.Parameters["UM"];
            Parameter dt = (Parameter)obj.Parameters["DT"];
            Parameter df = (Parameter)obj.Parameters["DF"];
            Parameter fc = (Parameter)obj.Parameters["FC"];
            Parameter lc = (Parameter)obj.Parameters["LC"];
            Parameter fd = (Parameter)obj.Parameters["FD"];
            Parameter ld = (Parameter)obj.Parameters["LD"];
            Parameter en1 = (Parameter)obj.Parameters["EN1"];
            Parameter en2 = (Parameter)obj.Parameters["EN2"];
            Parameter en3 = (Parameter)obj.Parameters["EN3"];
            Parameter en4 = (Parameter)obj.Parameters["EN4"];
            Parameter ed1 = (Parameter)obj.Parameters["ED1"];
            Parameter ed2 = (Parameter)obj.Parameters["ED2"];
            Parameter ed3 = (Parameter)obj.Parameters["ED3"];
            Parameter ed4 = (Parameter)obj.Parameters["ED4"];
            Parameter rb = (Parameter)obj.Parameters["RB"];
            Parameter deadBand = (Parameter)obj.Parameters["DBAND"];
            Parameter selReqParam = (Parameter)obj.Parameters["SELREQ"];
            Parameter rtrgrdpoll = (Parameter)obj.Parameters["TRGRDPOLL"];
            Parameter comments = (Parameter)obj.Parameters["Comments"];
            #endregion

            #region OT Parameter
            // Set value of OT Parameter and update OT Parameter.
            ot.CellValue = Convert.ToString(rowItem[1]);
            // The cell text from the file is turned into its XML value through the parameter's
            // list before validation.
            ot.XmlInnerText = ot.GetXmlValue(ot.CellValue);
            IsValidParameter(ot, rowItem[0]);

            // Unlike the OT branch of ModifyParameter, this list has no Pulse Counters, so such
            // rows keep UM, LC, LD and the event cells enabled and read them from the file.
            if (ot.XmlInnerText == "Analog Inputs" || ot.XmlInnerText == "Object Commands" || ot.XmlInnerText == "Analog Outputs" || ot.XmlInnerText == "Double Commands")
            {
                // disable non-mutable parts for analog objects and commands
                um.IsCellEnabled = lc.IsCellEnabled = ld.IsCellEnabled = false;
                en1.IsCellEnabled = ed1.IsCellEnabled = en2.IsCellEnabled = ed2.IsCellEnabled = false;
                en3.IsCellEnabled = ed3.IsCellEnabled = en4.IsCellEnabled = ed4.IsCellEnabled = false;

                if (ot.XmlInnerText == "Analog Inputs")
                {
                    selReqParam.IsCellEnabled = false;
                }
                else if (ot.XmlInnerText == "Object Commands" ||
                         ot.XmlInnerText == "Analog Outputs" ||
                         ot.XmlInnerText == "Double Commands")
                {
                    deadBand.IsCellEnabled = false;
                }
            }
            #endregion

            #region UM Parameter
            // Set value of UM Parameter
            um.CellValue = Convert.ToString(rowItem[2]);
            // GetXmlValue runs before the list is trimmed below, so the lookup still sees every
            // update method.
            um.XmlInnerText = um.GetXmlValue(um.CellValue);

            // Remove displayed values for fields with no choices
            if (!um.IsCellEnabled)
            {
                // Entry 1 is removed before entry 0 so that the second removal still hits the
                // original first entry; the reverse order would drop entries 0 and 2. The list
                // needs at least two entries here.
                um.DisplayList.RemoveAt(1);
                um.DisplayList.RemoveAt(0);
            }
            IsValidParameter(um, rowItem[0]);

            //sanity checks on the logic for fields and exceptions from project dependent logic
            if (ot.XmlInnerText == "Single Indications" || ot.XmlInnerText == "Double Indications")
            {
                // These rules follow the UM branch of ModifyParameter and also lock DBAND and
                // SELREQ for each indication method, which ModifyParameter does in its OT branch.
                if (um.XmlInnerText == "Event and Polling")
                {
                    lc.IsCellEnabled = ld.IsCellEnabled = false;
                    deadBand.IsCellEnabled = selReqParam.IsCellEnabled = false;
                }
                else if (um.XmlInnerText == "Event Consume")
                {
                    //disable data type, data format, first data, last channel and last data
                    dt.IsCellEnabled = df.IsCellEnabled = false;
                    deadBand.IsCellEnabled = selReqParam.IsCellEnabled = false;
                    lc.IsCellEnabled = fd.IsCellEnabled = ld.IsCellEnabled = false;
                }
                else if (um.XmlInnerText == "Update by Polling")
                {
                    // for polling disable events
                    en1.IsCellEnabled = ed1.IsCellEnabled = en2.IsCellEnabled = ed2.IsCellEnabled = false;
                    en3.IsCellEnabled = ed3.IsCellEnabled = en4.IsCellEnabled = ed4.IsCellEnabled = false;
                    deadBand.IsCellEnabled = selReqParam.IsCellEnabled = false;
                }
            }
            #endregion

            #region Parameters - DT, DF
            // Disabled cells are skipped and keep whatever text obj already holds, so an Event
            // Consume row takes no DT or DF from the file.
            if (dt.IsCellEnabled)
            {
                dt.CellValue = Convert.ToString(rowItem[3]);
                dt.XmlInnerText = dt.GetXmlValue(dt.CellValue);
                IsValidParameter(dt, rowItem[0]);
            }

            if (df.IsCellEnabled)
            {
                df.CellValue = Convert.ToString(rowItem[4]);
                df.XmlInnerText = df.GetXmlValue(df.CellValue);
                IsValidParameter(df, rowItem[0]);
            }
            #endregion

            #region Parameters - FC, LC, FD, LD
            if (fc.IsCellEnabled)
            {
                // Range numbers are stored as read, with the same text in cell and XML, and are
                // validated only when the cell is enabled.
                fc.XmlInnerText = fc.CellValue = Convert.ToString(rowItem[5]);
                IsValidParameter(fc, rowItem[0]);
            }
            if (lc.IsCellEnabled)
            {
                lc.XmlInnerText = lc.CellValue = Convert.ToString(rowItem[6]);
                IsValidParameter(lc, rowItem[0]);
            }

            if (fd.IsCellEnabled)
            {
                fd.XmlInnerText = fd.CellValue = Convert.ToString(rowItem[7]);
                IsValidParameter(fd, rowItem[0]);
            }
            if (ld.IsCellEnabled)
            {
                ld.XmlInnerText = ld.CellValue = Convert.ToString(rowItem[8]);
                IsValidParameter(ld, rowItem[0]);
            }
            #endregion

            #region Parameters - EN1, EN2, EN3, EN4, ED1, ED2, ED3, ED4, TRGRDPOLL
            if (en1.IsCellEnabled)
            {
                en1.CellValue = Convert.ToString(rowItem[9]);
                en1.XmlInnerText = en1.GetXmlValue(en1.CellValue);

                // An event whose XML lookup comes back empty becomes NA with XML -1 without
                // validation, so a blank column is accepted.
                if (String.IsNullOrEmpty(en1.XmlInnerText))
                {
                    en1.CellValue = "NA";
                    en1.XmlInnerText = "-1";
                }
                else
                {
                    IsValidParameter(en1, rowItem[0]);
                }
            }

            if (ed1.IsCellEnabled)
            {
                ed1.XmlInnerText = ed1.CellValue = Convert.ToString(rowItem[10]);

                // A blank data cell defaults to the range minimum, 0, without validation.
                if (String.IsNullOrEmpty(ed1.XmlInnerText))
                {
                    ed1.XmlInnerText = ed1.CellValue = Convert.ToString(((GlobalData.TextBoxRange)ed1.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(ed1, rowItem[0]);
                }
            }

            if (en2.IsCellEnabled)
            {
                en2.CellValue = Convert.ToString(rowItem[11]);
                en2.XmlInnerText = en2.GetXmlValue(en2.CellValue);
                if (String.IsNullOrEmpty(en2.XmlInnerText))
                {
                    en2.CellValue = "NA";
                    en2.XmlInnerText = "-1";
                }
                else
                {
                    IsValidParameter(en2, rowItem[0]);
                }
            }

            if (ed2.IsCellEnabled)
            {
                ed2.XmlInnerText = ed2.CellValue = Convert.ToString(rowItem[12]);
                if (String.IsNullOrEmpty(ed2.XmlInnerText))
                {
                    ed2.XmlInnerText = ed2.CellValue = Convert.ToString(((GlobalData.TextBoxRange)ed2.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(ed2, rowItem[0]);
                }
            }

            if (en3.IsCellEnabled)
            {
                en3.CellValue = Convert.ToString(rowItem[13]);
                en3.XmlInnerText = en3.GetXmlValue(en3.CellValue);

                if (String.IsNullOrEmpty(en3.XmlInnerText))
                {
                    en3.CellValue = "NA";
                    en3.XmlInnerText = "-1";
                }
                else
                {
                    IsValidParameter(en3, rowItem[0]);
                }
            }

            if (ed3.IsCellEnabled)
            {
                ed3.XmlInnerText = ed3.CellValue = Convert.ToString(rowItem[14]);
                if (String.IsNullOrEmpty(ed3.XmlInnerText))
                {
                    ed3.XmlInnerText = ed3.CellValue= Convert.ToString(((GlobalData.TextBoxRange)ed3.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(ed3, rowItem[0]);
                }
            }

            if (en4.IsCellEnabled)
            {
                en4.CellValue = Convert.ToString(rowItem[15]);
                en4.XmlInnerText = en4.GetXmlValue(en4.CellValue);

                if (String.IsNullOrEmpty(en4.XmlInnerText))
                {
                    en4.CellValue = "NA";
                    en4.XmlInnerText = "-1";
                }
                else
                {
                    IsValidParameter(en4, rowItem[0]);
                }
            }

            if (ed4.IsCellEnabled)
            {
                ed4.XmlInnerText = ed4.CellValue = Convert.ToString(rowItem[16]);
                if (String.IsNullOrEmpty(ed4.XmlInnerText))
                {
                    ed4.XmlInnerText = ed4.CellValue= Convert.ToString(((GlobalData.TextBoxRange)ed4.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(ed4, rowItem[0]);
                }
            }

            if (rtrgrdpoll.IsCellEnabled)
            {
                rtrgrdpoll.CellValue = Convert.ToString(rowItem[17]);
                rtrgrdpoll.XmlInnerText = rtrgrdpoll.GetXmlValue(rtrgrdpoll.CellValue);
                // An empty lookup result for triggered poll falls back to entry 0, Disable with
                // XML 0.
                if (String.IsNullOrEmpty(rtrgrdpoll.XmlInnerText))
                {
                    rtrgrdpoll.CellValue = ((GlobalData.ComboBoxRange)rtrgrdpoll.DisplayList[0]).displayText;
                    rtrgrdpoll.XmlInnerText = ((GlobalData.ComboBoxRange)rtrgrdpoll.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(rtrgrdpoll, rowItem[0]);
                }
            }
            #endregion

            #region Parameters - DB and SELREG
            if (deadBand.IsCellEnabled)
            {
                deadBand.XmlInnerText = deadBand.CellValue = Convert.ToString(rowItem[18]);
                // A blank deadband takes the range minimum, 0, without validation.
                if(String.IsNullOrEmpty(deadBand.XmlInnerText))
                {
                    deadBand.XmlInnerText = deadBand.CellValue = Convert.ToString(((GlobalData.TextBoxRange)deadBand.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(deadBand, rowItem[0]);
                }
            }

            if (selReqParam.IsCellEnabled)
            {
                selReqParam.CellValue = Convert.ToString(rowItem[19]);
                selReqParam.XmlInnerText = selReqParam.GetXmlValue(selReqParam.CellValue);

                // An empty SELREQ lookup falls back to entry 0, False with XML 0.
                if(String.IsNullOrEmpty(selReqParam.XmlInnerText))
                {
                    selReqParam.CellValue = ((GlobalData.ComboBoxRange)selReqParam.DisplayList[0]).displayText;
                    selReqParam.XmlInnerText = ((GlobalData.ComboBoxRange)selReqParam.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(selReqParam, rowItem[0]);
                }
            }
            #endregion

            // Comments
            comments.XmlInnerText = comments.CellValue = Convert.ToString(rowItem[20]);

            //if um is event and poll , copy the fc and fd values to lc and ld
            if (um.XmlInnerText == "Event and Polling")
            {
                // Once all cells are read, LC and LD are derived from FC and FD by UM, as in the
                // FC and FD branches of ModifyParameter; only XML text changes, the LC and LD
                // cells are not updated.
                lc.XmlInnerText = fc.XmlInnerText;
                ld.XmlInnerText = fd.XmlInnerText;
            }

            //if um is event consume, copy the fc value to lc and set fd and ld to 1
            if (um.XmlInnerText == "Event Consume")
            {
                lc.XmlInnerText = fc.XmlInnerText;
                // Event Consume forces the FD and LD XML text to 1, replacing whatever FD held,
                // since FD was skipped as disabled.
                ld.XmlInnerText = fd.XmlInnerText = "1"; 
            }

            if (um.XmlInnerText == "Update by Polling")
            {
                // Polling copies only for non-indication objects; indications keep the LC and LD
                // read from the file.
                if ((ot.XmlInnerText != "Single Indications") && (ot.XmlInnerText != "Double Indications"))
                {
                    lc.XmlInnerText = fc.XmlInnerText;
                    ld.XmlInnerText = fd.XmlInnerText;
                }
            }

            if (ot.XmlInnerText == "Single Indications" || ot.XmlInnerText == "Double Indications")
            {
                if (um.XmlInnerText == "Event and Polling" || um.XmlInnerText == "Event Consume")
                {
                    // Indications with an event-based method store the reverse bit as entry 0's
                    // XML value, 0, while its cell text is left as it was.
                    rb.XmlInnerText = ((GlobalData.ComboBoxRange)rb.DisplayList[0]).xmlText;
                }
            }

            Hashtable logicParams = new Hashtable();
            // Name and row number go in a separate table to FillCommonParamsImportRowVals,
            // together with this instance's station, while the parameters filled above belong to
            // obj.
            logicParams.Add("NAME", Convert.ToString(rowItem[22]));
            logicParams.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(logicParams, parentStation);
            // Returns true whenever the method completes; invalid input shows up only through
            // exceptions raised on the way.
            return true;
        }
        #endregion
    }
}
