/*
 * Models one row of a Courier_Master serial profile shown in a grid: either a profile row on a
 * station (first constructor) or a mapped row that points at a profile row through an offset
 * (second constructor). Each constructor sets identity flags, then builds rowColIndexTable, then
 * calls InitializeParameters, which reads that table for every parameter. ModifyParameter pushes
 * an edit of OT, DF, SIZE, COL or ROW onto the cells that depend on it and returns what it
 * touched, and FillImportingRowValues fills the same parameters from an imported list of strings.
 * The Save overloads commit a row: the profile overload enforces a single disturbance-record row
 * per parent, and the mapped overload reserves a run of offsets per station in the source row's
 * offsetValTable.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class CourierMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column position. It is rebuilt by each constructor.
        /// NPOINTS, DIAG and GPC get -1 instead of a place in the sequence.
        /// </summary>
        Dictionary<string, int> rowColIndexTable; 
        /// <summary>
        /// mRowNum is the row number handed to the mapped-row constructor; zero means none was
        /// given, and the offset is then computed instead of derived. stationNo is parsed from the
        /// parent station only for mapped rows and keys this row's entries in the source row's
        /// offsetValTable.
        /// </summary>
        private int mRowNum = 0, stationNo;
        /// <summary>
        /// The offsets this mapped row reserved on its first non-modify Save. A later modifying
        /// Save hands them to MoveMappedOffsets and stores what comes back. The list stays null
        /// until a first Save has passed every check.
        /// </summary>
        private List<int> claimedOffsets;
        /// <summary>
        /// The profile row a mapped row points at. Only the second constructor sets it, and
        /// InitializeParameters reads its NPOINTS whenever BasicType is not NULL.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// The highest offset allowed for a mapped row, equal to the source row's NPOINTS minus
        /// one. InitializeParameters sets it and the mapped Save refreshes it, so later changes to
        /// the source count are honoured.
        /// </summary>
        int  maxOffsetValue;
        /// <summary>
        /// The station that owns the row. It supplies the station number for offsets and is passed
        /// to the logic-name helpers.
        /// </summary>
        Station parentStation;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="isDiagPoint"></param>
        /// <param name="rowtype"></param>
        /// <param name="isLoad"></param>
        public CourierMasterRow(Station parent, bool isDiagPoint, RowType rowtype, bool isLoad)
        {
            //Fill protocol type & name
            ProtocolType = ProtocolList.getProtocol("Courier_Master");
            // Both constructors use the same protocol key, so profile rows and mapped rows report
            // the same protocol.
            ProtocolName = ProtocolList.getProtocolName("Courier_Master");
            //Fill basic type
            BasicType = BasicTypes.NULL;

            //Identification of profile and mapped row
            IsProfileRow = true;

            // rowType chooses a special-purpose row. Only matching types raise a flag below; any
            // other value leaves every flag at its default, and InitializeParameters applies no
            // preset values for it.
            rowType = rowtype;

            // Each of these three flags matches one rowType, and InitializeParameters has a preset
            // block for the same three types.
            if (rowType == RowType.DRTRIGGER)
                IsDRtrigger = true;
            if (rowType == RowType.DIAGNOSTIC)
                IsDiagPoint = true;
            if (rowType == RowType.DISTRBNCEPOINT)
                IsDistrbncePoint = true;

            // Both ZLOOP variants share the same IsZLoop flag. InitializeParameters later tells
            // them apart by rowType to choose their COL/ROW pair.
            if(rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
                IsZLoop = true;

            //Fill element type
            ElementType = ElementType.ProfileRow;
            //Fill parent
            parentStation = parent;

            // Order matters: InitializeParameters reads rowColIndexTable[key] for every parameter,
            // so the table must exist first. BasicType was set to NULL above, so the table leaves
            // out OFFSET for profile rows.
            InitRowColIndexTable(); 
            //Initialize all parameters
            InitializeParameters();

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="basicType"></param>
        /// <param name="mapFrom"></param>
        public CourierMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            //Fill protocol type & name
            ProtocolType = ProtocolList.getProtocol("Courier_Master");
            // Mapped rows keep rowType at its default, so none of the special-row presets in
            // InitializeParameters apply to them.
            ProtocolName = ProtocolList.getProtocolName("Courier_Master");

            //Identification of profile and mapped row
            IsProfileRow = false;

            //Identification of Diagnostic point
            IsDiagPoint = false;

            //Fill basic type
            BasicType = basicType;

            //Fill element type
            ElementType = ElementType.MappedRow;
            //Fill parent
            parentStation = parent;
            //Fill the row we are mapping from
            mapFromRow = mapFrom;

            // A nonzero mapRowNum later fixes this row's offset as mRowNum minus the source row's
            // RowNumber. For example, 12 with a source RowNumber of 10 gives offset 2.
            mRowNum = mapRowNum;

            // BasicType and mapFromRow must both be set before this point. BasicType makes the
            // table include OFFSET, and InitializeParameters dereferences mapFromRow to read its
            // NPOINTS.
            InitRowColIndexTable(); 

            //Initialize all parameters
            InitializeParameters();
                       
        }

        /// <summary>
        /// Fill row col index table
        /// </summary>
        private void InitRowColIndexTable()
        {
            // A new dictionary is made on each call. Because Add throws on a duplicate key,
            // calling this twice on the same table would fail.
            rowColIndexTable = new Dictionary<string, int>();

            // The post-increment gives consecutive positions from zero in insertion order. Profile
            // rows get OT 0 through SIZE 6, then Comments 7, DBAND 8, SCL 9, SELREQ 10; in mapped
            // rows OFFSET takes 7 and the rest shift up by one.
            int i = 0;

            rowColIndexTable.Add("OT", i++);
            rowColIndexTable.Add("DF", i++);
            rowColIndexTable.Add("UM", i++);
            rowColIndexTable.Add("COL", i++);
            rowColIndexTable.Add("ROW", i++);
            rowColIndexTable.Add("INDEX", i++);
            rowColIndexTable.Add("SIZE", i++);
            // OFFSET exists only for mapped rows. Inserting it here shifts Comments, DBAND, SCL
            // and SELREQ one column to the right.
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }
            // These positions differ from the add order in InitializeParameters, where DBAND, SCL
            // and SELREQ come last in a different sequence. RowColIndex comes from this table,
            // while XmlIndex follows the add order.
            rowColIndexTable.Add("Comments", i++);
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("SCL", i++);
            rowColIndexTable.Add("SELREQ", i++);
            // These three keys get -1 instead of a sequential position, and they do not consume a
            // value of i.
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("GPC", -1);            
        }

        /// <summary>
        /// This function Initializes all the elements in Parameters list
        /// </summary>
        public override void InitializeParameters()
        {
            // The variable is reused for each parameter; every block makes a new Parameter before
            // filling it, so no settings leak from one parameter to the next.
            Parameter tempParam;
            // Counts XmlIndex in add order: OT 0, DF 1, UM 2, COL 3, ROW 4, INDEX 5, SIZE 6,
            // Comments 7, NPOINTS 8, DIAG 9, SELREQ 10, GPC 11, SCL 12, DBAND 13. OFFSET sets no
            // XmlIndex, so it does not advance the counter.
            int colIndex = 0;
            //Variables used to update column index used for ordering
           
            tempParam = new Parameter();
            tempParam.Key = "OT";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer every object type. Mapped rows get the list that
            // CourierMasterRowDataType builds for their BasicType, so their choices depend on what
            // they map from.
            tempParam.DisplayList = IsProfileRow ? CourierMasterRowDataType.GetRowDataTypeList() : CourierMasterRowDataType.GetRowDataTypeList(BasicType);
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Object Type";
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            // DF starts with an empty list. ModifyParameter and FillImportingRowValues fill it
            // from GetDataFormatList once OT is known.
            tempParam = new Parameter();
            tempParam.Key = "DF";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Data Format";
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "UM";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            // This is the same three-item list that ModifyParameter rebuilds when OT changes.
            tempParam.DisplayList.Add(new ComboBoxRange("Update by Polling"));
            tempParam.DisplayList.Add(new ComboBoxRange("Event Consume"));
            tempParam.DisplayList.Add(new ComboBoxRange("Events and Polling"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Update Method";
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            // COL, ROW, INDEX and SIZE carry Type attributes key2, key1, key3 and key4 in their
            // XML nodes. ROW is key1 even though it is added after COL.
            tempParam = new Parameter();
            tempParam.Key = "COL";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(0,255));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Column Number";
            tempParam.XmlInnerText = string.Empty;
            // Only these four parameters carry a Type attribute; the others have no XmlAttributes
            // entries.
            tempParam.XmlAttributes.Add("Type", "key2");
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "ROW";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(0, 255));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Row Number";
            tempParam.XmlInnerText = string.Empty;
            tempParam.XmlAttributes.Add("Type", "key1");
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "INDEX";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            // INDEX accepts 0 to 31. FillImportingRowValues uses this range's minimum, 0, when an
            // imported INDEX cell is empty.
            tempParam.DisplayList.Add(new TextBoxRange(0, 31));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Index in Menu Cell";
            tempParam.XmlInnerText = string.Empty;
            tempParam.XmlAttributes.Add("Type", "key3");
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "SIZE";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            // This 1 to 32 range is a starting value. FillParameterDisplayList rebuilds it as 1 to
            // 16 for Double Indications and Double Commands.
            tempParam.DisplayList.Add(new TextBoxRange(1,32));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Size of Elements";
            tempParam.XmlInnerText = string.Empty;
            tempParam.XmlAttributes.Add("Type", "key4");
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            //Mapping offset param
            //Add OFFSET parameter
            if (BasicType != BasicTypes.NULL)
            {
                tempParam = new Parameter();
                tempParam.Key = "OFFSET";
                tempParam.DisplayControl = GridViewControlType.TEXTBOX;
                // Convert.ToInt32 throws on text that is not numeric, so a mapped row can only be
                // built under a station whose number parses.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                

                Parameter npointsParam;
                Int32 npoints;               

                // The offset range comes from the source row's point count, and defaults to a
                // single point when the source has no NPOINTS. The count is then lowered by one to
                // give the highest offset.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    npointsParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    npoints = Convert.ToInt32(npointsParam.XmlInnerText);
                }
                else
                {
                    npoints = 1;
                }
                // For example, a source NPOINTS of 8 gives offsets 0 to 7; a missing NPOINTS gives
                // the range 0 to 0.
                npoints--;
                maxOffsetValue = npoints;

                tempParam.IsHeading = false;

                // The same upper bound is stored in maxOffsetValue so that Save can check a whole
                // run of points, not just the first offset.
                tempParam.DisplayList.Add(new TextBoxRange(0, npoints));

                tempParam.IsCellEnabled = true;
                tempParam.HeaderText = "Profile Row Offset";

                // A given row number fixes the offset relative to the source row. For example,
                // mRowNum 15 and source RowNumber 12 give "3".
                if (mRowNum != 0)
                {
                    tempParam.XmlInnerText = tempParam.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    // With no row number, the offset comes from getNextOffsetValue for this source
                    // row and station.
                    tempParam.XmlInnerText = tempParam.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }

                tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
                // OFFSET gets no XmlIndex or XmlNodeName, unlike every other parameter built here.
                Parameters.Add(tempParam.Key, tempParam);
            }


            tempParam = new Parameter();
            tempParam.Key = "Comments";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Description";
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            // NPOINTS starts at "1" in both forms and is disabled for editing. ModifyParameter and
            // FillImportingRowValues keep it equal to SIZE.
            tempParam = new Parameter();
            tempParam.Key = "NPOINTS";
            tempParam.CellValue = "1";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;

            // The override of FillParameterDisplayList in this class acts only on SIZE, so NPOINTS
            // is left with an empty list.
            FillParameterDisplayList(tempParam);
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "NPOINTS";
            tempParam.XmlInnerText = "1";
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "DIAG";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = string.Empty;
            // DIAG holds "1" in XML by default. Profile rows that are not DIAGNOSTIC later get
            // XmlIndex -1 and empty text; mapped rows keep these values.
            tempParam.XmlInnerText = "1";
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            //Init SELREQ paramter
            tempParam = new Parameter();
            tempParam.Key = "SELREQ";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            tempParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Select";
            // CellValue is still empty at this point, so SELREQ starts empty. ModifyParameter sets
            // it to "0" once an OT value leaves it enabled.
            tempParam.XmlInnerText = tempParam.CellValue;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "GPC";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = string.Empty;
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

           
            tempParam = new Parameter();
            tempParam.Key = "SCL";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            // SCL choices run from 1000 down to 0.000001. The first entry is the default that
            // FillImportingRowValues applies to an empty imported scale.
            tempParam.DisplayList.Add(new ComboBoxRange("1000"));
            tempParam.DisplayList.Add(new ComboBoxRange("100"));
            tempParam.DisplayList.Add(new ComboBoxRange("10"));
            tempParam.DisplayList.Add(new ComboBoxRange("1"));
            tempParam.DisplayList.Add(new ComboBoxRange("0.1"));
            tempParam.DisplayList.Add(new ComboBoxRange("0.01"));
            tempParam.DisplayList.Add(new ComboBoxRange("0.001"));
            tempParam.DisplayList.Add(new ComboBoxRange("0.0001"));
            tempParam.DisplayList.Add(new ComboBoxRange("0.00001"));
            tempParam.DisplayList.Add(new ComboBoxRange("0.000001"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Scale";
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "DBAND";
            tempParam.CellValue = string.Empty;
            tempParam.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // DBAND is a floating-point text box bounded from 0 to 2147483648, and its header
            // shows the same bounds.
            tempParam.DisplayList.Add(new TextBoxRange(0, 2147483648));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Deadband (0-2147483648)";
            tempParam.XmlInnerText = string.Empty;
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = colIndex++;
            tempParam.XmlNodeName = tempParam.Key;
            // DBAND is the last parameter added. The profile presets that follow look up keys such
            // as GPC, SCL and DBAND directly, so they have to run after every Add.
            Parameters.Add(tempParam.Key, tempParam);

            //Servant specific Parameters
            if (IsProfileRow)
            {
                //Check if row is communication diag point
                //Point 0xFFFF-0xFFFF, Index 1, OT Single Indications, UM Update by Polling
                if (rowType == RowType.DIAGNOSTIC)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Single Indications";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Single Indications";
                    ((Parameter)Parameters["DF"]).CellValue = string.Empty;
                    ((Parameter)Parameters["DF"]).XmlInnerText = string.Empty;
                    ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                    ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                    ((Parameter)Parameters["COL"]).CellValue = "65535";
                    ((Parameter)Parameters["COL"]).XmlInnerText = "65535";
                    ((Parameter)Parameters["ROW"]).CellValue = "65535";
                    ((Parameter)Parameters["ROW"]).XmlInnerText = "65535";
                    ((Parameter)Parameters["INDEX"]).CellValue = "1";
                    ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SIZE"]).CellValue = "1";
                    ((Parameter)Parameters["SIZE"]).XmlInnerText = "1";
                    ((Parameter)Parameters["Comments"]).CellValue = "Communication Diag Point";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "Communication Diag Point";
                    ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                    ((Parameter)Parameters["SELREQ"]).XmlInnerText = string.Empty;
                    ((Parameter)Parameters["DIAG"]).CellValue = "1";
                    ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                    ((Parameter)Parameters["GPC"]).CellValue = "1";
                    ((Parameter)Parameters["GPC"]).XmlInnerText = "1";
                  
                }
                else
                {
                    ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                    ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
                }
                   
                //Check if row is DR Trigger
                //Point 0xFFFD-0xFFFD, Index 1, DF Single Bit setting Command, Select 0
                if (rowType == RowType.DRTRIGGER)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Single Commands";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Single Commands";
                    ((Parameter)Parameters["DF"]).CellValue = "Single Bit setting Command";
                    ((Parameter)Parameters["DF"]).XmlInnerText = "Single Bit setting Command";
                    ((Parameter)Parameters["UM"]).CellValue = string.Empty;
                    ((Parameter)Parameters["UM"]).XmlInnerText = "";
                    ((Parameter)Parameters["COL"]).CellValue = "65533";
                    ((Parameter)Parameters["COL"]).XmlInnerText = "65533";
                    ((Parameter)Parameters["ROW"]).CellValue = "65533";
                    ((Parameter)Parameters["ROW"]).XmlInnerText = "65533";
                    ((Parameter)Parameters["INDEX"]).CellValue = "1";
                    ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SIZE"]).CellValue = "1";
                    ((Parameter)Parameters["SIZE"]).XmlInnerText = "1";
                    ((Parameter)Parameters["Comments"]).CellValue = "Upload File Trigger";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "Upload File Trigger";
                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SELREQ"]).CellValue = "0";
                    ((Parameter)Parameters["SELREQ"]).XmlInnerText = "0";
                    ((Parameter)Parameters["GPC"]).CellValue = "12";
                    ((Parameter)Parameters["GPC"]).XmlInnerText = "12";
                }
                // These presets write the exact values checkRowIsDistrbancePoint looks for: OT
                // "Disturbance Record", UM "Update by Polling", COL "0", ROW "1", INDEX "0", SIZE
                // "1". A second such row under the same parent is therefore refused by Save.
                if (rowType == RowType.DISTRBNCEPOINT)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Disturbance Record";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Disturbance Record";
                    ((Parameter)Parameters["DF"]).CellValue = string.Empty;
                    ((Parameter)Parameters["DF"]).XmlInnerText = "";
                    ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                    ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                    ((Parameter)Parameters["COL"]).CellValue = "0";
                    ((Parameter)Parameters["COL"]).XmlInnerText = "0";
                    ((Parameter)Parameters["ROW"]).CellValue = "1";
                    ((Parameter)Parameters["ROW"]).XmlInnerText = "1";
                    ((Parameter)Parameters["INDEX"]).CellValue = "0";
                    ((Parameter)Parameters["INDEX"]).XmlInnerText = "0";
                    ((Parameter)Parameters["SIZE"]).CellValue = "1";
                    ((Parameter)Parameters["SIZE"]).XmlInnerText = "1";
                    ((Parameter)Parameters["Comments"]).CellValue = "";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "";
                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                    ((Parameter)Parameters["SELREQ"]).XmlInnerText = "";
                    ((Parameter)Parameters["GPC"]).CellValue = "33";
                    ((Parameter)Parameters["GPC"]).XmlInnerText = "33";
                }

                //Point 0xFFFB-0xFFFF
                if (rowType == RowType.TRANSMITCOUNTER)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";
                    ((Parameter)Parameters["DF"]).CellValue = "Unsigned Integer(next byte)-24H";
                    ((Parameter)Parameters["DF"]).XmlInnerText = "Unsigned Integer(next byte)-24H";
                    ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                    ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                    ((Parameter)Parameters["COL"]).CellValue = "65531";
                    ((Parameter)Parameters["COL"]).XmlInnerText = "65531";
                    ((Parameter)Parameters["ROW"]).CellValue = "65535";
                    ((Parameter)Parameters["ROW"]).XmlInnerText = "65535";
                    ((Parameter)Parameters["INDEX"]).CellValue = "1";
                    ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SIZE"]).CellValue = "1";
                    ((Parameter)Parameters["SIZE"]).XmlInnerText = "1";
                    ((Parameter)Parameters["Comments"]).CellValue = "Transmit Frame Counter";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "Transmit Frame Counter";
                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                    ((Parameter)Parameters["SELREQ"]).XmlInnerText = "";
                    ((Parameter)Parameters["GPC"]).CellValue = "5";
                    ((Parameter)Parameters["GPC"]).XmlInnerText = "5";
                    ((Parameter)Parameters["DBAND"]).CellValue = "0";
                    ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";
                    ((Parameter)Parameters["SCL"]).CellValue = "1";
                    ((Parameter)Parameters["SCL"]).XmlInnerText = "1";
                }

                //Point 0xFFFA-0xFFFF
                if (rowType == RowType.FAILEDCOUNTER)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";
                    ((Parameter)Parameters["DF"]).CellValue = "Unsigned Integer(next byte)-24H";
                    ((Parameter)Parameters["DF"]).XmlInnerText = "Unsigned Integer(next byte)-24H";
                    ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                    ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                    ((Parameter)Parameters["COL"]).CellValue = "65530";
                    ((Parameter)Parameters["COL"]).XmlInnerText = "65530";
                    ((Parameter)Parameters["ROW"]).CellValue = "65535";
                    ((Parameter)Parameters["ROW"]).XmlInnerText = "65535";
                    ((Parameter)Parameters["INDEX"]).CellValue = "1";
                    ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SIZE"]).CellValue = "1";
                    ((Parameter)Parameters["SIZE"]).XmlInnerText = "1";
                    ((Parameter)Parameters["Comments"]).CellValue = "Failed Frame Counter";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "Failed Frame Counter";
                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                    ((Parameter)Parameters["SELREQ"]).XmlInnerText = "";
                    ((Parameter)Parameters["GPC"]).CellValue = "5";
                    ((Parameter)Parameters["GPC"]).XmlInnerText = "5";
                    ((Parameter)Parameters["DBAND"]).CellValue = "0";
                    ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";
                    ((Parameter)Parameters["SCL"]).CellValue = "1";
                    ((Parameter)Parameters["SCL"]).XmlInnerText = "1";
                }

                //Points 0xFFF4 (ZLOOP R) and 0xFFF5 (ZLOOP X)
                if (rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";
                    ((Parameter)Parameters["DF"]).CellValue = "IEEE floating Format(next byte)-34H";
                    ((Parameter)Parameters["DF"]).XmlInnerText = "IEEE floating Format(next byte)-34H";
                    ((Parameter)Parameters["UM"]).CellValue = "Update by Polling";
                    ((Parameter)Parameters["UM"]).XmlInnerText = "Update by Polling";
                    ((Parameter)Parameters["INDEX"]).CellValue = "1";
                    ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";
                    ((Parameter)Parameters["SIZE"]).CellValue = "1";
                    ((Parameter)Parameters["SIZE"]).XmlInnerText = "1";
                    // ZLOOPR takes COL and ROW 65524 and ZLOOPX takes 65525. This block leaves
                    // NPOINTS, SELREQ, GPC, DBAND and SCL at the values they were built with.
                    if (rowType == RowType.ZLOOPR)
                    {
                        ((Parameter)Parameters["COL"]).CellValue = "65524";
                        ((Parameter)Parameters["COL"]).XmlInnerText = "65524";
                        ((Parameter)Parameters["ROW"]).CellValue = "65524";
                        ((Parameter)Parameters["ROW"]).XmlInnerText = "65524";
                        ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP R";
                        ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP R";
                    }
                    else
                    {
                        ((Parameter)Parameters["COL"]).CellValue = "65525";
                        ((Parameter)Parameters["COL"]).XmlInnerText = "65525";
                        ((Parameter)Parameters["ROW"]).CellValue = "65525";
                        ((Parameter)Parameters["ROW"]).XmlInnerText = "65525";
                        ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP X";
                        ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP X";
                    }

                   
                }
           }
            
        }
        /// <summary>
        /// Commits a profile row. It checks the basic-type lock and the disturbance-record rule,
        /// derives GPC and BasicType from OT and DF, attaches the row to its parent when new, and
        /// then sets its number and name.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // A row that already has mapped rows or children cannot change BasicType. The check
            // compares the stored type with the type the current OT and DF would produce, before
            // BasicType is overwritten below.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != CourierMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText, ((Parameter)Parameters["DF"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            // Throws when another profile row under the same parent already has the
            // disturbance-record values and this row has them too.
            if (checkRowIsDistrbancePoint(parent))
            {
                throw new Exception(Resource.asimilarrowwithobjecttypeasdisturbancerecordalreadyexists);
            }
            // The casts assume OT, DF and GPC exist, which InitializeParameters guarantees for
            // every row.
            Parameter OTParam = ((Parameter)Parameters["OT"]);
            Parameter DFParam = ((Parameter)Parameters["DF"]);
            Parameter GPCParam = ((Parameter)Parameters["GPC"]);

            // GPC is not edited directly. Each Save recomputes it from the OT and DF text, so it
            // follows any change to either one.
            GPCParam.XmlInnerText = CourierMasterRowDataType.GetGpcNumber(OTParam.XmlInnerText, DFParam.XmlInnerText);
            BasicType = CourierMasterRowDataType.GetBasicType(OTParam.XmlInnerText, DFParam.XmlInnerText);

            // Only a new row gets a fresh element key and is added to the parent's ChildList. A
            // modifying save keeps its key and parent.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                // The key is built from the element type, the protocol and the device ID taken
                // from the parent's key.
                Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            //Update all row values
            RowNumber = rowNo;
            // The name follows the row number, so row 5 becomes "Row5". Renumbering through Save
            // renames the row as well.
            Name = "Row" + rowNo; 
            
        }
        /// <summary>
        /// Commits a mapped row. It checks the basic-type lock, derives GPC and BasicType, checks
        /// that the run of points fits within the source row, and on first save reserves that run
        /// of offsets in the source's offsetValTable under this station.
        /// </summary>
        public override void Save(GenericObject parent,Row mapFromRow, int rowNo, bool isModify)
        {
            // Unlike the profile overload, only MappedRows is checked here; ChildList does not
            // block a change of type.
            if (isModify && MappedRows.Count > 0 && BasicType != CourierMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText, ((Parameter)Parameters["DF"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

                Parameter OTParam = ((Parameter)Parameters["OT"]);
                Parameter DFParam = ((Parameter)Parameters["DF"]);
                Parameter GPCParam = ((Parameter)Parameters["GPC"]);

                GPCParam.XmlInnerText = CourierMasterRowDataType.GetGpcNumber(OTParam.XmlInnerText, DFParam.XmlInnerText);
                BasicType = CourierMasterRowDataType.GetBasicType(OTParam.XmlInnerText, DFParam.XmlInnerText);

            // OFFSET exists only when the row was built with a non-NULL BasicType, which the
            // mapped constructor supplies.
            Parameter mapFromoffsetParam = ((Parameter)Parameters["OFFSET"]);

            // npoints is the number of consecutive source offsets this row uses, starting at its
            // own offset.
            Int32 npoints;

           

            // This row's own point count is used, defaulting to 1 when NPOINTS is absent.
            if(this.Parameters.Contains("NPOINTS"))
            {
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
                npoints = Convert.ToInt32(npointsParam.XmlInnerText);
            }
            else
            {
                npoints = 1;
            }

            // The bound is recomputed from the source row's current NPOINTS. If the source has no
            // NPOINTS, the value set in InitializeParameters stays.
            if(this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
        
             // The offset is read from CellValue. Non-numeric text makes Convert.ToInt32 throw
             // before any registration happens.
             int mapFromOffsetValue =   Convert.ToInt32(mapFromoffsetParam.CellValue);

             // The last offset used, offset + npoints - 1, must not exceed maxOffsetValue. For
             // example, with source NPOINTS 8 (max 7), offset 4 with 4 points ends at 7 and
             // passes, while offset 5 with 4 points ends at 8 and throws below.
             if (!((mapFromOffsetValue + npoints - 1) > maxOffsetValue))
             {
                                   
                    // When modifying, nothing is registered; the new offsets are checked against
                    // the table and swapped for this row's earlier ones.
                    if (!isModify)
                    {
                        //Update the row number
                        RowNumber = rowNo;

                        // A new key is made in the same way as the profile Save, from the device
                        // ID of the parent's key.
                        string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                        Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceID);
                        Name = "Row" + rowNo;
                        this.Parent = parent;
                        parent.ChildList.Add(this);
                        // MapFrom links this row back to its source, and the source's MappedRows
                        // links forward, so each side can find the other.
                        this.MapFrom = mapFromRow;
                        // Reservation happens only when the row is first added to the source's
                        // MappedRows; the else branch handles a row that is already listed.
                        if (!mapFromRow.MappedRows.Contains(this)) //If the current row is not already a mapped row. Add it
                        {
                            mapFromRow.MappedRows.Add(this);

                            //Add to the offset value table or update it if already created
                            if (!(mapFromRow.offsetValTable.ContainsKey(stationNo))) 
                            {
                                // The first mapping for this station creates a new list of offsets
                                // offset through offset + npoints - 1. For example, offset 2 with
                                // 3 points records [2, 3, 4].
                                List<int> offsetTable = new List<int>();
                                for (int i = mapFromOffsetValue; i < (npoints + mapFromOffsetValue); i++)
                                {
                                    offsetTable.Add(i);                      
                                }
                              
                                // Offsets are tracked per station number, so different stations
                                // can use the same offsets on the same source row.
                                mapFromRow.offsetValTable.Add(stationNo, offsetTable);
                            }
                            else
                            {
                                // Candidate offsets are gathered in a separate list and merged
                                // only after the whole run is checked, so a clash adds nothing to
                                // the station's table.
                                List<int> offsetTable = new List<int>();
                                for (int i = mapFromOffsetValue; i < (npoints + mapFromOffsetValue); i++)
                                {
                                    // On a clash the row is taken out of both the parent's
                                    // ChildList and the source's MappedRows before throwing. A
                                    // failed save therefore leaves no half-made link, though
                                    // Elementkey, Name, RowNumber and MapFrom stay as set above.
                                    if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                    {
                                        //remove row if its already added
                                        parent.ChildList.Remove(this);
                                        mapFromRow.MappedRows.Remove(this);
                                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                    }
                                    offsetTable.Add(i);
                                }                             
                                // For example, an existing list [0, 1] and a new run at offset 2
                                // with 2 points becomes [0, 1, 2, 3]. The same run at offset 1
                                // would clash on 1 and throw.
                                mapFromRow.offsetValTable[stationNo].AddRange(offsetTable);
                            }
                        }
                        else
                        {
                            // This branch runs the same clash check as above for a row already
                            // listed in MappedRows. It reads the station's list directly, without
                            // the ContainsKey test used in the branch above.
                            List<int> offsetTable = new List<int>();
                            for (int i = mapFromOffsetValue; i < (npoints + mapFromOffsetValue); i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    //remove row if its already added
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);                                    
                                }
                                offsetTable.Add(i);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetTable);
                        }
                        // The run just reserved is copied into claimedOffsets so a later modifying
                        // save knows which offsets belong to this row.
                        claimedOffsets = new List<int>();
                        for (int i = mapFromOffsetValue; i < (npoints + mapFromOffsetValue); i++)
                            claimedOffsets.Add(i);
                    }
                    else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                    {
                        // A modifying save passes the old claimed offsets and the new range to
                        // MoveMappedOffsets; the end is exclusive, so offset 3 with 2 points
                        // passes 3 and 5. Rows never saved without isModify, or whose station has
                        // no table entry, skip this step.
                        claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, mapFromOffsetValue, (npoints + mapFromOffsetValue));
                    }
                   
                }
                else
                {
                    // The run does not fit within the source row's points, and nothing is
                    // registered.
                    throw new Exception(Resource.thenumberofpointsexceedsthelimit);
                }        
        }

        /// <summary>
        /// This method is used to modify the parameter passed.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects every parameter whose value, list or enabled state may have changed, so the
            // caller can refresh those cells. It is always assigned, even when no branch below
            // matches.
            changedParamList = new List<Parameter>();

            //Common parameters modification
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                // The logic-related keys go to the shared helper, and its changed parameters are
                // added. The value is still stored below like any other key.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }


            // The edited parameter is updated in both display and XML form before the key-specific
            // cascades run, so lookups of it through Parameters already see the new value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            

            // Changing the object type resets most dependent cells: it enables them all, rebuilds
            // the DF, UM and SIZE lists, lets the matching type branch disable and clear cells,
            // fills defaults into enabled empty cells, and then updates the logic settings.
            if (param.Key == "OT")
            {
                Parameter DFParam = ((Parameter)Parameters["DF"]);
                Parameter UMParam = ((Parameter)Parameters["UM"]);
                Parameter INDEXParam = ((Parameter)Parameters["INDEX"]);
                Parameter SIZEParam = ((Parameter)Parameters["SIZE"]);
                Parameter NPointsParam = ((Parameter)Parameters["NPOINTS"]);
                Parameter SELECTParam = ((Parameter)Parameters["SELREQ"]);
                Parameter Sclparm = ((Parameter)Parameters["SCL"]);
                Parameter DBandparam = ((Parameter)Parameters["DBAND"]);
                // NAME is not built in InitializeParameters, and the code checks this lookup for
                // null before using it.
                Parameter LogicNameparm = ((Parameter)Parameters["NAME"]);
                // The point count is captured before any branch resets NPOINTS, so updateLogicName
                // receives both the old and the new count.
                String logicvalue = NPointsParam.XmlInnerText;



                // Every dependent cell is enabled first and each OT branch then turns off what it
                // does not use. An OT value that matches no branch leaves all of them enabled.
                DFParam.IsCellEnabled = UMParam.IsCellEnabled = INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = SELECTParam.IsCellEnabled = Sclparm.IsCellEnabled= DBandparam.IsCellEnabled = true;

                // The DF choices depend on the new object type, so the list is replaced rather
                // than edited.
                DFParam.DisplayList = CourierMasterRowDataType.GetDataFormatList(newXmlValue);

                UMParam.DisplayList.Clear();
                UMParam.DisplayList.Add(new ComboBoxRange("Update by Polling"));
                UMParam.DisplayList.Add(new ComboBoxRange("Event Consume"));
                UMParam.DisplayList.Add(new ComboBoxRange("Events and Polling"));

                // The new OT text is already stored, so SIZE gets the 1 to 16 range for double
                // types and the 1 to 32 range otherwise.
                FillParameterDisplayList(SIZEParam);

                // LOAD keeps the values being loaded; every other mode clears SIZE so a default
                // can be applied below.
                if (mode != UpdateType.LOAD)
                {
                    SIZEParam.CellValue = SIZEParam.XmlInnerText = string.Empty;
                }

                // Indications and disturbance records have no data format, scale, deadband or
                // select. Outside LOAD those values are cleared as well as disabled.
                if (newXmlValue == "Single Indications" || newXmlValue == "Double Indications" || newXmlValue == "Disturbance Record")
                {
                    DFParam.IsCellEnabled = DBandparam.IsCellEnabled = Sclparm.IsCellEnabled = SELECTParam.IsCellEnabled = false;

                    if (mode != UpdateType.LOAD)
                    {                        
                        DFParam.CellValue = DFParam.XmlInnerText = string.Empty; ;
                        DBandparam.CellValue = DBandparam.XmlInnerText = string.Empty; ;
                        Sclparm.CellValue = Sclparm.XmlInnerText = string.Empty; ;
                        SELECTParam.CellValue = SELECTParam.XmlInnerText = string.Empty;
                    }
                }

                // Analog inputs fix INDEX, SIZE and SELREQ. Outside LOAD the cells show empty
                // while the XML holds INDEX "0", SIZE "1" and NPOINTS "1".
                if (newXmlValue == "Analog Inputs")
                {
                    INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = SELECTParam.IsCellEnabled = false;

                    if (mode != UpdateType.LOAD)
                    {
                        DFParam.CellValue = DFParam.XmlInnerText = string.Empty; ;
                        INDEXParam.CellValue = INDEXParam.XmlInnerText = string.Empty; ;
                        SELECTParam.CellValue = SELECTParam.XmlInnerText = string.Empty; ;
                        SIZEParam.CellValue = SIZEParam.XmlInnerText = string.Empty;
                        INDEXParam.XmlInnerText = "0";
                        SIZEParam.XmlInnerText = "1";
                        NPointsParam.XmlInnerText = "1";
                    }
                }

                // Commands disable update method, index, size, scale and deadband, but keep SELREQ
                // editable, so the defaulting below gives it "0" when empty.
                if (newXmlValue == "Single Commands" || newXmlValue == "Double Commands")
                {
                    UMParam.IsCellEnabled = INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = Sclparm.IsCellEnabled=false;
                    DBandparam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        UMParam.CellValue = UMParam.XmlInnerText = string.Empty;
                        INDEXParam.CellValue = INDEXParam.XmlInnerText = string.Empty;
                        Sclparm.CellValue = Sclparm.XmlInnerText = string.Empty;
                        DBandparam.CellValue = DBandparam.XmlInnerText = string.Empty;

                        UMParam.CellValue = string.Empty;
                        INDEXParam.CellValue = string.Empty;
                        SIZEParam.CellValue = SIZEParam.XmlInnerText = string.Empty;
                        DBandparam.CellValue = DBandparam.XmlInnerText = string.Empty;
                        Sclparm.CellValue = Sclparm.XmlInnerText = string.Empty; 

                    }
                }

                // Analog outputs disable every dependent cell except DF. Outside LOAD the XML
                // keeps SIZE "1" and NPOINTS "1" while the other values are cleared.
                if (newXmlValue == "Analog Outputs")
                {
                    UMParam.IsCellEnabled = INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = SELECTParam.IsCellEnabled = false;
                    DBandparam.IsCellEnabled = Sclparm.IsCellEnabled= false;
                    if (mode != UpdateType.LOAD)
                    {
                        UMParam.CellValue = UMParam.XmlInnerText = string.Empty;
                        Sclparm.CellValue = Sclparm.XmlInnerText = string.Empty; ;
                        DBandparam.CellValue = DBandparam.XmlInnerText = string.Empty; ;
                        INDEXParam.CellValue = INDEXParam.XmlInnerText = string.Empty;

                        SIZEParam.CellValue = SIZEParam.XmlInnerText = string.Empty;

                        UMParam.CellValue = string.Empty;
                        INDEXParam.CellValue = string.Empty;
                        SELECTParam.CellValue = SELECTParam.XmlInnerText = string.Empty;
                        SIZEParam.XmlInnerText = "1";
                        NPointsParam.XmlInnerText = "1";
                    }
                }


                // Enabled cells left empty get defaults: SELREQ "0", INDEX "0", and SIZE "1" with
                // NPOINTS "1". For example, switching to Single Indications clears SIZE above and
                // then sets it back to "1" here.
                if (mode != UpdateType.LOAD)
                {
                    if (SELECTParam.IsCellEnabled)
                    {
                        // The display text comes from the combo list, so "0" shows as the text of
                        // the "Disable" entry.
                        if (string.IsNullOrEmpty(SELECTParam.XmlInnerText))
                        {
                            SELECTParam.XmlInnerText = "0";
                            SELECTParam.CellValue = SELECTParam.GetDisplayValue(SELECTParam.XmlInnerText);
                        }
                    }

                    if (INDEXParam.IsCellEnabled)
                    {
                        if (string.IsNullOrEmpty(INDEXParam.XmlInnerText))
                        {
                            INDEXParam.XmlInnerText = "0";
                            INDEXParam.CellValue = INDEXParam.GetDisplayValue(INDEXParam.XmlInnerText);
                        }
                    }

                    // SIZE and NPOINTS are set together, which keeps the rule that NPOINTS equals
                    // SIZE.
                    if (SIZEParam.IsCellEnabled && string.IsNullOrEmpty(SIZEParam.XmlInnerText))
                    {
                       SIZEParam.XmlInnerText = "1";
                       SIZEParam.CellValue = SIZEParam.GetDisplayValue(SIZEParam.XmlInnerText);
                       NPointsParam.XmlInnerText = "1";
                    }
                }

                //Check for Logic tag
                if (IsProfileRow)
                {

                    // The type is derived from the new OT and the current DF, which the branches
                    // above may just have cleared.
                    BasicTypes type = CourierMasterRowDataType.GetBasicType(newXmlValue, DFParam.XmlInnerText);
                    Parameter logicparm = (Parameter)Parameters["LOGICEN"];
                    // Logic can be enabled only for digital and analog inputs and outputs. For any
                    // other type it is forced to "Disable" with XML "0", and that change is sent
                    // through modifyLogicParameters.
                    if ((type == BasicTypes.DIGITAL_OUTPUT || type == BasicTypes.DIGITAL_INPUT || type == BasicTypes.ANALOG_OUTPUT || type == BasicTypes.ANALOG_INPUT))
                    {
                        logicparm.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(type,this,mode));
                    }
                    else
                    {
                        logicparm.IsCellEnabled = false;
                            logicparm.CellValue = "Disable";
                            logicparm.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicparm, "0", this, mode));
                    }
                    changedParamList.Add(logicparm);
                    // NAME holds one name per point, separated by colons. When the count of names
                    // differs from NPOINTS, NAME is made editable, and in INSERT mode it is
                    // rebuilt for the new count.
                    if (LogicNameparm != null && !string.IsNullOrEmpty(NPointsParam.XmlInnerText))
                    {
                        // For example, "A:B" splits into 2 names; if NPOINTS is now 1, the counts
                        // differ and the name is rebuilt.
                        if (!(LogicNameparm.XmlInnerText.Split(new char[] { ':' }).Length == Convert.ToInt64(NPointsParam.XmlInnerText)))
                        {
                            LogicNameparm.IsCellEnabled = true;
                            if (mode == UpdateType.INSERT)
                            {
                               
                                // updateLogicName receives the current names, the old point count
                                // from logicvalue, the new count and the station.
                                LogicNameparm.XmlInnerText = updateLogicName(LogicNameparm.XmlInnerText, Convert.ToInt32(logicvalue), Convert.ToInt32(NPointsParam.XmlInnerText), parentStation);
                                LogicNameparm.CellValue = LogicNameparm.XmlInnerText;
                            }
                        }
                    }
                    changedParamList.Add(LogicNameparm);
                }

                // These are added whether or not they changed, so the caller refreshes every cell
                // the OT cascade may have touched.
                changedParamList.Add(DFParam);
                changedParamList.Add(UMParam);
                changedParamList.Add(INDEXParam);
                changedParamList.Add(SIZEParam);
                changedParamList.Add(NPointsParam);
                changedParamList.Add(DBandparam);
                changedParamList.Add(Sclparm);
                changedParamList.Add(SELECTParam);
                
            }
            // Changing the data format decides whether INDEX and SIZE are editable, applies the
            // fixed values of the bit-string analog format, fills defaults, and then updates the
            // logic settings in the same way as the OT branch.
            if (param.Key == "DF")
            {
                Parameter OTParam = ((Parameter)Parameters["OT"]);
                Parameter COLParam = ((Parameter)Parameters["COL"]);
                Parameter ROWParam = ((Parameter)Parameters["ROW"]);
                Parameter INDEXParam = ((Parameter)Parameters["INDEX"]);
                Parameter SIZEParam = ((Parameter)Parameters["SIZE"]);
                Parameter NPointsParam = ((Parameter)Parameters["NPOINTS"]);
                Parameter Sclparm = ((Parameter)Parameters["SCL"]);
                Parameter DBandparam = ((Parameter)Parameters["DBAND"]);
                Parameter LogicNameparm = ((Parameter)Parameters["NAME"]);
                String logicvalue = NPointsParam.XmlInnerText;

                //check if it is a mapped row
                if (BasicType != BasicTypes.NULL)
                {
                    // The null check covers a row that has no OFFSET entry even though its
                    // BasicType is not NULL.
                    Parameter OffsetParam = ((Parameter)Parameters["OFFSET"]);
                    if (OffsetParam != null)
                        changedParamList.Add(OffsetParam);
                }
               

                //If the row type is "Single/Double Commands" and the Data Format is "Single/Two Bit Setting Command" then enable and clear INDEX,SIZE parameters
                
                INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = true;
                // Only a command type with its matching bit-setting format keeps INDEX and SIZE
                // editable, cleared for new input outside LOAD. Every other pairing fixes INDEX
                // "0", SIZE "1" and NPOINTS "1".
                if ((OTParam.XmlInnerText == "Single Commands" && newXmlValue == "Single Bit setting Command")
                    || (OTParam.XmlInnerText == "Double Commands" && newXmlValue == "Two Bit setting Command"))
                {
                    if (mode != UpdateType.LOAD)
                    {
                        INDEXParam.XmlInnerText = SIZEParam.XmlInnerText = string.Empty;
                        INDEXParam.CellValue = SIZEParam.CellValue = string.Empty;
                    }
                }
                else
                {
                    INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        INDEXParam.XmlInnerText = "0";
                        INDEXParam.CellValue = "0";
                        SIZEParam.XmlInnerText = "1";
                        SIZEParam.CellValue = "1";
                        NPointsParam.XmlInnerText = "1";
                    }
                }

                // Analog inputs turn deadband and scale back on. The BitString-2Byte format fixes
                // SIZE and NPOINTS at 16, INDEX at 0, DBAND at 0 and SCL at 1, and it does so in
                // every mode, LOAD included.
                if (OTParam.XmlInnerText == "Analog Inputs")
                {
                    DBandparam.IsCellEnabled = true;
                    Sclparm.IsCellEnabled = true;
                    if (newXmlValue == "BitString-2Byte")
                    {
                        DBandparam.IsCellEnabled = false;
                        Sclparm.IsCellEnabled = false;
                        SIZEParam.XmlInnerText = "16";
                        SIZEParam.CellValue = "16";
                        NPointsParam.XmlInnerText = "16";
                        NPointsParam.CellValue = "16";
                      
                        INDEXParam.XmlInnerText = "0";
                        INDEXParam.CellValue = "0";
                        DBandparam.XmlInnerText = "0";
                        DBandparam.CellValue = "0";
                        Sclparm.XmlInnerText = "1";
                        Sclparm.CellValue = "1";
                    }
                }

                
                // The same empty-cell defaults as the OT branch, except that SELREQ is not handled
                // here.
                if (mode != UpdateType.LOAD)
                {
                    if (INDEXParam.IsCellEnabled)
                    {
                        if (string.IsNullOrEmpty(INDEXParam.XmlInnerText))
                        {
                            INDEXParam.XmlInnerText = "0";
                            INDEXParam.CellValue = INDEXParam.GetDisplayValue(INDEXParam.XmlInnerText);
                        }
                    }

                    if (SIZEParam.IsCellEnabled && string.IsNullOrEmpty(SIZEParam.XmlInnerText))
                    {
                        SIZEParam.XmlInnerText = "1";
                        SIZEParam.CellValue = SIZEParam.GetDisplayValue(SIZEParam.XmlInnerText);
                        NPointsParam.XmlInnerText = "1";
                    }
                }

                //Check for Logic tag
                if (IsProfileRow)
                {

                    // The type combines the stored OT with the new DF value.
                    BasicTypes type = CourierMasterRowDataType.GetBasicType(OTParam.XmlInnerText, newXmlValue);
                    Parameter logicparm = (Parameter)Parameters["LOGICEN"];
                    if ((type == BasicTypes.DIGITAL_OUTPUT || type == BasicTypes.DIGITAL_INPUT || type == BasicTypes.ANALOG_OUTPUT || type == BasicTypes.ANALOG_INPUT))
                    {
                        logicparm.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(type,this,mode));
                    }
                    else
                    {
                        logicparm.IsCellEnabled = false;
                        logicparm.CellValue = "Disable";
                        logicparm.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicparm, "0", this, mode));
                    }
                    // The same name-count check as in the OT branch: a mismatch between the number
                    // of colon-separated names and NPOINTS makes NAME editable, and in INSERT mode
                    // it is rebuilt.
                    if (LogicNameparm != null)
                    {
                        if (!(LogicNameparm.XmlInnerText.Split(new char[] { ':' }).Length == Convert.ToInt64(NPointsParam.XmlInnerText)))
                        {
                            LogicNameparm.IsCellEnabled = true;
                            if (mode == UpdateType.INSERT)
                            {                                
                                LogicNameparm.XmlInnerText = updateLogicName(LogicNameparm.XmlInnerText, Convert.ToInt32(logicvalue), Convert.ToInt32(NPointsParam.XmlInnerText), parentStation);
                                LogicNameparm.CellValue = LogicNameparm.XmlInnerText;
                            }
                        }
                    }
                    changedParamList.Add(logicparm);
                    changedParamList.Add(LogicNameparm);
                }

               

                // These parameters are added each time so the caller redraws every cell this
                // branch may have changed.
                changedParamList.Add(INDEXParam);
                changedParamList.Add(SIZEParam);
                changedParamList.Add(NPointsParam);
                changedParamList.Add(DBandparam);
                changedParamList.Add(Sclparm);

            }

            // Editing SIZE copies it into NPOINTS and resizes the logic names to match.
            if (param.Key == "SIZE")
            {
                Parameter NPointsParam = ((Parameter)Parameters["NPOINTS"]);
                Parameter LogicNameparm = ((Parameter)Parameters["NAME"]);
                // The old count is read before NPOINTS is overwritten. An empty value counts as
                // one point, so the later Convert.ToInt32 gets a number.
                String logicvalue = NPointsParam.XmlInnerText;

                if (logicvalue == string.Empty)
                {
                    logicvalue = "1";
                }

                // NPOINTS always follows SIZE, so entering SIZE 4 makes NPOINTS "4".
                NPointsParam.XmlInnerText = param.XmlInnerText;

                if (LogicNameparm != null)
                {
                    LogicNameparm.IsCellEnabled = true;
                    // In INSERT mode an empty NAME first receives a default name from
                    // generateDefLogicName.
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(LogicNameparm.XmlInnerText))
                        {
                            LogicNameparm.CellValue = LogicNameparm.XmlInnerText = generateDefLogicName(parentStation);
                        }
                    }
                    // Names are resized only outside LOAD and MODIFY and only when a name exists.
                    // For example, changing SIZE from 1 to 3 during INSERT calls
                    // updateLogicName(name, 1, 3, station).
                    if(!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY || string.IsNullOrEmpty(LogicNameparm.XmlInnerText)))
                    {
                        LogicNameparm.XmlInnerText = updateLogicName(LogicNameparm.XmlInnerText, Convert.ToInt32(logicvalue), Convert.ToInt32(NPointsParam.XmlInnerText), parentStation);
                        LogicNameparm.CellValue = LogicNameparm.XmlInnerText;
                    }
                    changedParamList.Add(LogicNameparm);
                }
                // NPOINTS is always reported because it changes along with SIZE.
                changedParamList.Add(NPointsParam);
            }

            // The name logic runs only once both COL and ROW have values; until then, editing COL
            // changes nothing else.
            if (param.Key == "COL")
            {
                Parameter NPointsParam = ((Parameter)Parameters["NPOINTS"]);
                Parameter LogicNameparm = ((Parameter)Parameters["NAME"]);
                Parameter ROWParam = ((Parameter)Parameters["ROW"]);
                // Checks the new COL value together with the stored ROW value.
                if(!(string.IsNullOrEmpty(param.XmlInnerText) || string.IsNullOrEmpty(ROWParam.XmlInnerText)))
                {
                    String logicvalue = NPointsParam.XmlInnerText;

                    // As in the SIZE branch, an empty NPOINTS counts as one point.
                    if (logicvalue == string.Empty)
                    {
                        logicvalue = "1";
                    }
                    if (LogicNameparm != null)
                    {
                        LogicNameparm.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(LogicNameparm.XmlInnerText))
                            {
                                LogicNameparm.CellValue = LogicNameparm.XmlInnerText = generateDefLogicName(parentStation);
                            }
                        }
                        // This repeats the SIZE-branch rule: resize only outside LOAD and MODIFY,
                        // and only when a name is present.
                        if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY || string.IsNullOrEmpty(LogicNameparm.XmlInnerText)))
                        {
                            LogicNameparm.XmlInnerText = updateLogicName(LogicNameparm.XmlInnerText, Convert.ToInt32(logicvalue), Convert.ToInt32(NPointsParam.XmlInnerText), parentStation);
                            LogicNameparm.CellValue = LogicNameparm.XmlInnerText;
                        }
                        changedParamList.Add(LogicNameparm);
                    }
                }
            }

            // This mirrors the COL branch and requires both ROW and COL to be filled before any
            // name work.
            if (param.Key == "ROW")
            {
                Parameter NPointsParam = ((Parameter)Parameters["NPOINTS"]);
                Parameter LogicNameparm = ((Parameter)Parameters["NAME"]);
                Parameter COLParam = ((Parameter)Parameters["COL"]);
                if (!(string.IsNullOrEmpty(param.XmlInnerText) || string.IsNullOrEmpty(COLParam.XmlInnerText)))
                {
                    String logicvalue = NPointsParam.XmlInnerText;

                    if (logicvalue == string.Empty)
                    {
                        logicvalue = "1";
                    }
                    if (LogicNameparm != null)
                    {
                        LogicNameparm.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(LogicNameparm.XmlInnerText))
                            {
                                LogicNameparm.CellValue = LogicNameparm.XmlInnerText = generateDefLogicName(parentStation);
                            }
                        }
                        // As above, an existing name is resized to the current point count only
                        // outside LOAD and MODIFY.
                        if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY || string.IsNullOrEmpty(LogicNameparm.XmlInnerText)))
                        {
                            LogicNameparm.XmlInnerText = updateLogicName(LogicNameparm.XmlInnerText, Convert.ToInt32(logicvalue), Convert.ToInt32(NPointsParam.XmlInnerText), parentStation);
                            LogicNameparm.CellValue = LogicNameparm.XmlInnerText;
                        }
                        changedParamList.Add(LogicNameparm);
                    }
                }
            }
            // The result is true on every path.
            return true;
        }

        /// <summary>
        /// This method is used to Fill the Parameter Displaylist at runtime
        /// </summary>
        /// <param name="param"></param>
        public override void FillParameterDisplayList(Parameter param)
        {
            // Only SIZE has a list that depends on other values. The method reads OT's XML text,
            // so OT must be set before it is called.
            if (param.Key == "SIZE")
            {
                // The list is cleared first so that repeated calls do not stack ranges.
                param.DisplayList.Clear();
                Parameter OTParam = ((Parameter)Parameters["OT"]);
                // Double Indications and Double Commands allow sizes 1 to 16; every other OT
                // value, empty included, allows 1 to 32.
                if (OTParam.XmlInnerText == "Double Indications" || OTParam.XmlInnerText == "Double Commands")
                {
                    param.DisplayList.Add(new TextBoxRange(1, 16)); 
                }
                else
                {
                    param.DisplayList.Add(new TextBoxRange(1, 32));
                }
            }
        }

        /// <summary>
        /// This method is used to fill a row wth values read from XML, excel or CSR file
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            //OT
            Parameter OTParam = ((Parameter)Parameters["OT"]);            
            // rowItem is read by position: 0 row number, 1 OT, 2 DF, 3 UM, 4 COL, 5 ROW, 6 INDEX,
            // 7 SIZE, 8 description, 9 DBAND, 10 SCL, 11 SELREQ, 13 NAME. Positions 1 to 11 are
            // the profile-row column positions plus one.
            Parameter DFParam = ((Parameter)Parameters["DF"]); 
            //UM
            Parameter UMParam = ((Parameter)Parameters["UM"]); 
            //COL
            Parameter COLParam = ((Parameter)Parameters["COL"]); 
            //ROW
            Parameter ROWParam = ((Parameter)Parameters["ROW"]); 
            //INDEX
            Parameter INDEXParam = ((Parameter)Parameters["INDEX"]); 
            //SIZE
            Parameter SIZEParam = ((Parameter)Parameters["SIZE"]); 
            //Description
            Parameter DescriptionParam = ((Parameter)Parameters["Comments"]);
            //NPOINTS
            Parameter NpointsParam = ((Parameter)Parameters["NPOINTS"]);
           // This method only ever switches cells off, so it expects a freshly built row whose
           // enabled flags are still as InitializeParameters left them.
           Parameter SELECTParam = ((Parameter)Parameters["SELREQ"]);
           Parameter SCLParam = ((Parameter)Parameters["SCL"]);
           Parameter DBandParam = ((Parameter)Parameters["DBAND"]);


            // Imported cells hold display text. GetXmlValue maps it to the XML value, and
            // IsValidParameter receives the row number from rowItem[0].
            OTParam.CellValue = Convert.ToString(rowItem[1]);
            OTParam.XmlInnerText = OTParam.GetXmlValue(OTParam.CellValue);
            IsValidParameter(OTParam,rowItem[0]);

            // Indications read no scale, select, deadband or data format, so those imported
            // columns are ignored.
            if (OTParam.XmlInnerText == "Single Indications" || OTParam.XmlInnerText == "Double Indications")
            {
                SCLParam.IsCellEnabled = SELECTParam.IsCellEnabled = DBandParam.IsCellEnabled = DFParam.IsCellEnabled = false;
            }
            // The DF list is loaded from the imported OT before the value is mapped, since
            // GetXmlValue looks it up in that list.
            if (DFParam.IsCellEnabled)
            {
                DFParam.DisplayList = CourierMasterRowDataType.GetDataFormatList(OTParam.XmlInnerText);

                DFParam.CellValue = Convert.ToString(rowItem[2]);
                DFParam.XmlInnerText = DFParam.GetXmlValue(DFParam.CellValue);
                IsValidParameter(DFParam, rowItem[0]);
            }
            
            // These branches set the same enabled states that ModifyParameter gives each OT value,
            // so later reads take only the columns that type uses.
            if (OTParam.XmlInnerText == "Analog Inputs")
            {
                INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = SELECTParam.IsCellEnabled  = false;
                if (DFParam.XmlInnerText == "BitString-2Byte")
                {
                    SCLParam.IsCellEnabled = DBandParam.IsCellEnabled = false;
                }
            }
            else if (OTParam.XmlInnerText == "Single Commands" || OTParam.XmlInnerText == "Double Commands" )
            {
                UMParam.IsCellEnabled = SCLParam.IsCellEnabled = DBandParam.IsCellEnabled = false;

                // Commands keep INDEX and SIZE editable only with their bit-setting formats,
                // matching the DF branch of ModifyParameter.
                if (DFParam.XmlInnerText != "Single Bit setting Command" && DFParam.XmlInnerText != "Two Bit setting Command")
                {
                    INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = false;
                }
            }
            else if (OTParam.XmlInnerText == "Analog Outputs")
            {
                UMParam.IsCellEnabled = INDEXParam.IsCellEnabled = SIZEParam.IsCellEnabled = SELECTParam.IsCellEnabled = false;
                DBandParam.IsCellEnabled = SCLParam.IsCellEnabled = false;
            }

            // UM is read only when the type uses it; commands and analog outputs skip column 3.
            if (UMParam.IsCellEnabled)
            {
                UMParam.CellValue = Convert.ToString(rowItem[3]);
                UMParam.XmlInnerText = UMParam.GetXmlValue(UMParam.CellValue);
                IsValidParameter(UMParam, rowItem[0]);
            }

            // COL and ROW are read as plain text, stored the same in both forms, and validated.
            if (COLParam.IsCellEnabled)
            {
                COLParam.XmlInnerText = COLParam.CellValue = Convert.ToString(rowItem[4]);
                IsValidParameter(COLParam, rowItem[0]);
            }

            if (ROWParam.IsCellEnabled)
            {
                ROWParam.XmlInnerText = ROWParam.CellValue = Convert.ToString(rowItem[5]);
                IsValidParameter(ROWParam, rowItem[0]);
            }

            // An empty INDEX takes the range minimum, 0. A disabled INDEX is forced to "0"
            // whatever the file holds.
            if (INDEXParam.IsCellEnabled)
            {
                INDEXParam.XmlInnerText = INDEXParam.CellValue = Convert.ToString(rowItem[6]);
                if (string.IsNullOrEmpty(INDEXParam.XmlInnerText))
                {
                    INDEXParam.XmlInnerText = INDEXParam.CellValue = Convert.ToString(((TextBoxRange)INDEXParam.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(INDEXParam, rowItem[0]);  
                }
                
            }
            else
            {
                INDEXParam.CellValue = INDEXParam.XmlInnerText = "0";
            }

            // The SIZE range is rebuilt from the imported OT before the value is checked, so a
            // double type rejects sizes above 16.
            FillParameterDisplayList(SIZEParam);
            if (SIZEParam.IsCellEnabled)
            {
                SIZEParam.XmlInnerText = SIZEParam.CellValue = Convert.ToString(rowItem[7]);
                if (string.IsNullOrEmpty(SIZEParam.XmlInnerText))
                {
                    // An empty SIZE takes the range minimum, 1. A disabled SIZE is set to "1" in
                    // the else branch.
                    SIZEParam.XmlInnerText = SIZEParam.CellValue = Convert.ToString(((TextBoxRange)SIZEParam.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(SIZEParam, rowItem[0]);
                }
            }
            else
            {
                SIZEParam.CellValue = SIZEParam.XmlInnerText = "1";
            }

            // The description is copied as given, with no check.
            DescriptionParam.XmlInnerText = DescriptionParam.CellValue = Convert.ToString(rowItem[8]);

        
            // An empty deadband takes the range minimum, 0; otherwise the value is checked against
            // 0 to 2147483648.
            if (DBandParam.IsCellEnabled)
            {
               DBandParam.XmlInnerText = DBandParam.CellValue = Convert.ToString(rowItem[9]);
               if (string.IsNullOrEmpty(DBandParam.XmlInnerText))
               {
                   DBandParam.XmlInnerText = DBandParam.CellValue = Convert.ToString(((TextBoxRange)DBandParam.DisplayList[0]).minRange);
               }
               else
               {
                   IsValidParameter(DBandParam, rowItem[0]);
               }
            }

            // An empty or unmapped scale takes the first list entry, the "1000" item built in
            // InitializeParameters.
            if (SCLParam.IsCellEnabled)
            {
                SCLParam.CellValue = Convert.ToString(rowItem[10]);
                SCLParam.XmlInnerText = SCLParam.GetXmlValue(SCLParam.CellValue);
                if (string.IsNullOrEmpty(SCLParam.XmlInnerText))
                {
                    SCLParam.CellValue = ((ComboBoxRange)SCLParam.DisplayList[0]).displayText;
                    SCLParam.XmlInnerText = ((ComboBoxRange)SCLParam.DisplayList[0]).xmlText;
                    
                }
                else
                {
                    IsValidParameter(SCLParam, rowItem[0]);
                }

                
            }
            
            // An empty select takes the first entry, "Disable" with XML "0".
            if (SELECTParam.IsCellEnabled)
            {
                SELECTParam.CellValue = Convert.ToString(rowItem[11]);
                SELECTParam.XmlInnerText = SELECTParam.GetXmlValue(SELECTParam.CellValue);
                if (string.IsNullOrEmpty(SELECTParam.XmlInnerText))
                {
                    SELECTParam.CellValue = ((ComboBoxRange)SELECTParam.DisplayList[0]).displayText;
                    SELECTParam.XmlInnerText = ((ComboBoxRange)SELECTParam.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(SELECTParam, rowItem[0]);
                }
            }

            //Analog inputs with data format "BitString-2Byte" always have a size of 16
            if (OTParam.XmlInnerText == "Analog Inputs" && DFParam.XmlInnerText == "BitString-2Byte")
                SIZEParam.CellValue = SIZEParam.XmlInnerText = "16";

            // NPOINTS is copied from the final SIZE, so a BitString-2Byte analog input ends with
            // 16 points.
            NpointsParam.XmlInnerText = SIZEParam.XmlInnerText;

            // The name and row number are passed on to the shared import step for common
            // parameters.
            Hashtable temp = new Hashtable();
            temp.Add("NAME", Convert.ToString(rowItem[13]));
            temp.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(temp, parentStation);

            // The result is true on every path; problems are reported through IsValidParameter.
            return true;
        }

        /// <summary>
        /// Returns true when this row has the disturbance-record values and at least one other
        /// profile row under the parent has them too. The row itself is excluded, so re-saving the
        /// only such row passes.
        /// </summary>
        public bool checkRowIsDistrbancePoint(GenericObject parent)
        {
            int count = 0;
            // Only ProfileRow elements are examined; mapped rows under the same parent are not
            // counted.
            foreach (GenericObject element in parent.ChildList)
            {
                if (element.ElementType == ElementType.ProfileRow && element != this)
                {
                    Parameter OTParam = ((Parameter)element.Parameters["OT"]);
                    Parameter UMParam = ((Parameter)element.Parameters["UM"]);
                    Parameter COLParam = ((Parameter)element.Parameters["COL"]);
                    Parameter ROWParam = ((Parameter)element.Parameters["ROW"]);
                    Parameter INDEXParam = ((Parameter)element.Parameters["INDEX"]);
                    Parameter SIZEParam = ((Parameter)element.Parameters["SIZE"]);

                    // All six values must match exactly. For example, a disturbance record with
                    // ROW "2" does not count.
                    if (OTParam.XmlInnerText == "Disturbance Record" && UMParam.XmlInnerText == "Update by Polling" && COLParam.XmlInnerText == "0"
                        && INDEXParam.XmlInnerText == "0" && ROWParam.XmlInnerText == "1" && SIZEParam.XmlInnerText == "1")
                        count++;
                }
            }

            // A match elsewhere matters only if this row has the same values; otherwise the method
            // returns false.
            if (count >= 1)
            {
                Parameter OTParam = ((Parameter)Parameters["OT"]);
                Parameter UMParam = ((Parameter)Parameters["UM"]);
                Parameter COLParam = ((Parameter)Parameters["COL"]);
                Parameter ROWParam = ((Parameter)Parameters["ROW"]);
                Parameter INDEXParam = ((Parameter)Parameters["INDEX"]);
                Parameter SIZEParam = ((Parameter)Parameters["SIZE"]);

                if (OTParam.XmlInnerText == "Disturbance Record" && UMParam.XmlInnerText == "Update by Polling" && COLParam.XmlInnerText == "0"
                       && INDEXParam.XmlInnerText == "0" && ROWParam.XmlInnerText == "1" && SIZEParam.XmlInnerText == "1")
                    return true;
                else
                    return false;
            }

            // With no other matching row, any values are accepted, including a first
            // disturbance-record row.
            return false;

        }
    }
}
