/*
 * Defines the grid row for an IEC 103 master station in two forms: a profile row that describes a
 * block of information points, and a mapped row that points at part of a profile row through an
 * offset. Each constructor sets the row's kind and basic type first, then builds the column index
 * table and the Parameter set, whose values and enabled states depend on that kind.
 * ModifyParameter keeps related columns consistent as single values change, and
 * FillImportingRowValues does the same for an imported row. Both Save overloads derive GPC and
 * INDEX from the ASDU before attaching the row to its parent. Mapped rows also record the
 * profile-row offsets they hold per station in the profile row's offsetValTable, so a later insert
 * for the same station is refused when its range overlaps.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using EasyConnect.GlobalData;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class IEC103MasterRow  : Row 
    {
        /// <summary>
        /// Maps each column key to its grid position. InitRowColIndexTable builds it before
        /// InitializeParameters reads it.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row that this mapped row refers to. It stays null for profile rows and is read
        /// by InitializeParameters and Save for the offset limit.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Largest offset allowed, equal to the profile row's NPOINTS minus one; for example,
        /// NPOINTS 8 gives 7.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Station number taken from the parent station. It is set only while the OFFSET column is
        /// built, so only mapped rows hold it, and it is the key into offsetValTable.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Offsets this row holds in the profile row's offsetValTable for its station. The first
        /// mapped Save fills it; until then it is null, and a modify leaves the table alone.
        /// </summary>
        private List<int> claimedOffsets;
        private Station parentStation;
        /// <summary>
        /// Row number given to the mapped constructor. Zero means none was given, and the offset
        /// then comes from getNextOffsetValue instead.
        /// </summary>
        private int mRowNum = 0;

        /// <summary>
        /// Builds a profile row. BasicType is set to NULL before the table is built, so
        /// InitRowColIndexTable leaves out OFFSET. IsDiagPoint follows rowtype.
        /// </summary>
        public IEC103MasterRow(Station pStation, bool isDiagPoint, RowType rowtype, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("IEC_103_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_103_Master");
            BasicType = BasicTypes.NULL;
            rowType = rowtype;
            IsProfileRow = true;
            // The special-row flags and rowType must be in place before InitializeParameters,
            // which applies its presets from them.
            if (rowType == RowType.DRTRIGGER)
                IsDRtrigger = true;
            if (rowType == RowType.DIAGNOSTIC)
                IsDiagPoint = true;
            ElementType = ElementType.ProfileRow;
            parentStation = pStation;
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Builds a mapped row. basicType, mapFrom and mapRowNum must be stored before the table
        /// and parameters are built: a non-NULL basic type adds the OFFSET column, whose range and
        /// default value are read from mapFrom, so mapFrom must not be null then.
        /// </summary>
        public IEC103MasterRow (Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("IEC_103_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_103_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive column positions in display order. OFFSET is inserted after Start
        /// only for rows with a basic type, which shifts every later column by one. For example, a
        /// profile row gets NPOINTS 3 and RVAL240 7, while a mapped row gets OFFSET 3, NPOINTS 4
        /// and RVAL240 8. DIAG, INDEX and GPC get -1, meaning no grid position.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int ind = 0;
            rowColIndexTable.Add("ASDU", ind++);
            rowColIndexTable.Add("FT", ind++);
            rowColIndexTable.Add("Start", ind++);
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", ind++);
            }
            rowColIndexTable.Add("NPOINTS", ind++);
           
            rowColIndexTable.Add("DBAND", ind++);
            rowColIndexTable.Add("SELREQ", ind++);
            rowColIndexTable.Add("Cmts", ind++);
            rowColIndexTable.Add("RVAL240", ind++);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("INDEX", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Creates each Parameter with its editor type, allowed range, header and XML position,
        /// then overwrites values for special row kinds. Each key must already be in
        /// rowColIndexTable, because the Dictionary lookup throws for an unknown key. XmlIndex runs
        /// from 0 to 10 in creation order; OFFSET gets no XmlIndex or XmlNodeName.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.Key = "ASDU";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer every ASDU type. Mapped rows get the list from the overload that
            // takes their BasicType.
            param.DisplayList = IsProfileRow ? IEC103MasterRowDataType.GetRowDataTypeList() : IEC103MasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "INDEX";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
           
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            // INDEX is tagged with Type key3, as FT, Start and NPOINTS carry key1, key2 and key4.
            // Save and FillImportingRowValues derive its value, so it has no header.
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // FT and Start accept 0 to 255 in the grid. The preset blocks below write larger
            // values straight into CellValue and XmlInnerText.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;

            param.IsHeading = false;
            param.HeaderText = "Start of Information Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // Records the station number here; the mapped Save later uses it as the key into
                // the profile row's offsetValTable.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int val;
                // The limit comes from the profile row's NPOINTS at construction time; for
                // example, 10 points allow offsets 0 to 9. Without an NPOINTS entry val starts at
                // 1, so after the decrement only offset 0 is allowed.
                if(mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter mRowNpoints=(Parameter)mapFromRow.Parameters["NPOINTS"];
                    val=Convert.ToInt32(mRowNpoints.XmlInnerText);                
                }
                else
                    val=1;
                val--;
                maxOffsetValue = val;
               
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, val));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a known row number, the offset is the distance from the profile row: row 12
                // mapped from profile row 10 gets offset 2. Otherwise getNextOffsetValue picks one
                // for this station.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow,
                                                                           Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 256));
            param.IsCellEnabled = true;
            
            param.IsHeading = false;
            param.HeaderText = "No of Information Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "Cmts";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
          
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // DIAG starts as 1 and is never editable. The block below keeps it only for diagnostic
            // rows; every other row gets 0 and XmlIndex -1.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Enable comes first, and ModifyParameter and the import both fall back to
            // DisplayList[0] as the SELREQ default.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
           
            param.IsHeading = false;
            param.HeaderText = "Select Request";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // DBAND is the only field that starts with a value, "0", and the only one that uses
            // the float editor.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
           
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RVAL240";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            
            param.IsHeading = false;
            param.HeaderText = "Rated Value at 240% range (0 - 4294967295)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex =rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Presets run last because they reach parameters by key, so all of them must already
            // exist. Each value goes into both CellValue and XmlInnerText so the grid and the XML
            // agree. Save later recomputes GPC and INDEX from the ASDU, so those two presets hold
            // only until the row is saved.
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["ASDU"]).CellValue = "Time Tagged Message";
                ((Parameter)Parameters["ASDU"]).XmlInnerText = "Time Tagged Message";

                ((Parameter)Parameters["FT"]).CellValue = "65535";
                ((Parameter)Parameters["FT"]).XmlInnerText = "65535";

                ((Parameter)Parameters["Start"]).CellValue = "65535";
                ((Parameter)Parameters["Start"]).XmlInnerText = "65535";

                ((Parameter)Parameters["INDEX"]).CellValue = "1";
                ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";

                ((Parameter)Parameters["Cmts"]).CellValue = "Communication Diag Point";
                ((Parameter)Parameters["Cmts"]).XmlInnerText = "Communication Diag Point";

                ((Parameter)Parameters["GPC"]).CellValue = "1";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "1";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "0";
            }

            // The DR trigger preset is a single-point Write general commands row with SELREQ
            // forced to 0 (Disable), DBAND cleared and GPC 7.
            if (IsDRtrigger)
            {
                ((Parameter)Parameters["ASDU"]).CellValue = "Write general commands";
                ((Parameter)Parameters["ASDU"]).XmlInnerText = "Write general commands";

                ((Parameter)Parameters["FT"]).CellValue = "65533";
                ((Parameter)Parameters["FT"]).XmlInnerText = "65533";

                ((Parameter)Parameters["Start"]).CellValue = "65533";
                ((Parameter)Parameters["Start"]).XmlInnerText = "65533";

                ((Parameter)Parameters["INDEX"]).CellValue = "0";
                ((Parameter)Parameters["INDEX"]).XmlInnerText = "0";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["Cmts"]).CellValue = "File Upload Trigger";
                ((Parameter)Parameters["Cmts"]).XmlInnerText = "File Upload Trigger";

                ((Parameter)Parameters["SELREQ"]).CellValue = "0";
                ((Parameter)Parameters["SELREQ"]).XmlInnerText = "0";

                ((Parameter)Parameters["GPC"]).CellValue = "7";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "7";

                ((Parameter)Parameters["DBAND"]).CellValue = string.Empty;
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "";
                
            }

            if (rowType==RowType.TRANSMITCOUNTER)
            {
                ((Parameter)Parameters["ASDU"]).CellValue = "Measurands I";
                ((Parameter)Parameters["ASDU"]).XmlInnerText = "Measurands I";

                ((Parameter)Parameters["FT"]).CellValue = "65535";
                ((Parameter)Parameters["FT"]).XmlInnerText = "65535";

                ((Parameter)Parameters["Start"]).CellValue = "65531";
                ((Parameter)Parameters["Start"]).XmlInnerText = "65531";

                ((Parameter)Parameters["INDEX"]).CellValue = "1";
                ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["Cmts"]).CellValue = "Transmit Frame Counter";
                ((Parameter)Parameters["Cmts"]).XmlInnerText = "Transmit Frame Counter";

                ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                ((Parameter)Parameters["SELREQ"]).XmlInnerText = "";

                ((Parameter)Parameters["GPC"]).CellValue = "3";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "3";

                ((Parameter)Parameters["DBAND"]).CellValue = "0";
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";
            }

            if (rowType == RowType.FAILEDCOUNTER)
            {
                ((Parameter)Parameters["ASDU"]).CellValue = "Measurands I";
                ((Parameter)Parameters["ASDU"]).XmlInnerText = "Measurands I";

                ((Parameter)Parameters["FT"]).CellValue = "65535";
                ((Parameter)Parameters["FT"]).XmlInnerText = "65535";

                ((Parameter)Parameters["Start"]).CellValue = "65530";
                ((Parameter)Parameters["Start"]).XmlInnerText = "65530";

                ((Parameter)Parameters["INDEX"]).CellValue = "1";
                ((Parameter)Parameters["INDEX"]).XmlInnerText = "1";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)Parameters["Cmts"]).CellValue = "Failed Frame Counter";
                ((Parameter)Parameters["Cmts"]).XmlInnerText = "Failed Frame Counter";

                ((Parameter)Parameters["SELREQ"]).CellValue = string.Empty;
                ((Parameter)Parameters["SELREQ"]).XmlInnerText = "";

                ((Parameter)Parameters["GPC"]).CellValue = "3";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "3";

                ((Parameter)Parameters["DBAND"]).CellValue = "0";
                ((Parameter)Parameters["DBAND"]).XmlInnerText = "0"; 
            }

            // ZLOOP presets set only ASDU, NPOINTS, FT, Start and the comment; all other fields
            // keep their defaults. FT and Start hold the same value: 65524 for R and 65525 for X.
            if (rowType == RowType.ZLOOPX || rowType == RowType.ZLOOPR)
            {
                ((Parameter)Parameters["ASDU"]).CellValue = "Measurands II";
                ((Parameter)Parameters["ASDU"]).XmlInnerText = "Measurands II";

                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                if (rowType == RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["Start"]).CellValue = "65524";
                    ((Parameter)Parameters["Start"]).XmlInnerText = "65524";

                    ((Parameter)Parameters["FT"]).CellValue = "65524";
                    ((Parameter)Parameters["FT"]).XmlInnerText = "65524";

                    ((Parameter)Parameters["Cmts"]).CellValue = "ZLOOP R";
                    ((Parameter)Parameters["Cmts"]).XmlInnerText = "ZLOOP R";
                }
                else
                {
                    ((Parameter)Parameters["Start"]).CellValue = "65525";
                    ((Parameter)Parameters["Start"]).XmlInnerText = "65525";

                    ((Parameter)Parameters["FT"]).CellValue = "65525";
                    ((Parameter)Parameters["FT"]).XmlInnerText = "65525";

                    ((Parameter)Parameters["Cmts"]).CellValue = "ZLOOP X";
                    ((Parameter)Parameters["Cmts"]).XmlInnerText = "ZLOOP X";
                }
            }
        }

        /// <summary>
        /// Saves a profile row. It derives GPC, BasicType and INDEX from the ASDU, and on insert it
        /// also creates the element key and attaches the row to parent.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // On modify, a row that has mapped rows or children cannot change basic type. The
            // check compares against the BasicType still stored, so it must come before BasicType
            // is reassigned below.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count>0) && BasicType != IEC103MasterRowDataType.GetBasicType(((Parameter)Parameters["ASDU"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            
            //to save GPC
            Parameter ASDU = (Parameter)Parameters["ASDU"];
            Parameter GPC = (Parameter)Parameters["GPC"];
            // GPC is looked up from the ASDU text on each save and replaces any preset value.
            GPC.XmlInnerText = IEC103MasterRowDataType.GetGpcNumber(ASDU.XmlInnerText);

            BasicType=IEC103MasterRowDataType.GetBasicType(ASDU.XmlInnerText);


            //to save INDEX
            Parameter INDEX = (Parameter)Parameters["INDEX"];
            Parameter NPOINTS = (Parameter)Parameters["NPOINTS"];

            if (ASDU.XmlInnerText == "Measurands I" || ASDU.XmlInnerText == "Measurands II")
            {
                INDEX.XmlInnerText = NPOINTS.XmlInnerText;
            }
            else
            {
                INDEX.XmlInnerText = "0";
            }

            // Only a new row gets a key, built from the device id of the parent's key, and joins
            // parent's ChildList. On modify the key and parent stay as they were.
            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on both paths; for example, rowNo 7 gives Row7.
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row. It does the same derivations, then checks that the offset range fits
        /// inside the profile row and claims those offsets for this station. On modify the row's
        /// earlier offsets are swapped for the new ones.
        /// </summary>
        public override void Save(GenericObject parent,Row mapFromRow, int rowNo, bool isModify)
        {
            
            //to save GPC
            Parameter ASDU = (Parameter)Parameters["ASDU"];
            // The GPC, BasicType and INDEX steps match the profile Save, but this overload has no
            // basic-type guard.
            Parameter GPC = (Parameter)Parameters["GPC"];
            GPC.XmlInnerText = IEC103MasterRowDataType.GetGpcNumber(ASDU.XmlInnerText);

            BasicType=IEC103MasterRowDataType.GetBasicType(ASDU.XmlInnerText);


            //to save INDEX
            Parameter INDEX = (Parameter)Parameters["INDEX"];
            Parameter NPOINTS = (Parameter)Parameters["NPOINTS"];

            if (ASDU.XmlInnerText == "Measurands I" || ASDU.XmlInnerText == "Measurands II")
            {
                INDEX.XmlInnerText = NPOINTS.XmlInnerText;
            }
            else
            {
                INDEX.XmlInnerText = "0";
            }

            Parameter OFFSET = (Parameter)Parameters["OFFSET"];
            Parameter NPOINT = (Parameter)Parameters["NPOINTS"];
            // The limit is re-read from the profile row held in the field, so a changed profile
            // NPOINTS takes effect. If that row has no NPOINTS, the value from construction stays.
            // The claims below go to the mapFromRow argument, which shadows the field.
            if(this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue  =Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText)-1;
            }
            // The offset and point count are read from the cell values, not the XML text.
            int OffSetVal = Convert.ToInt32(OFFSET.CellValue);
            // The last offset used must not pass the limit. With profile NPOINTS 10 (limit 9),
            // offset 7 with 3 points ends at 9 and passes, while 4 points end at 10 and throw.
            if ((OffSetVal + Convert.ToInt32(NPOINT.CellValue)-1) <= maxOffsetValue)
            {
                // A new row is attached to parent and to the profile row's MappedRows before its
                // offsets are checked, so each conflict path removes it from both before throwing.
                if (!isModify)
                {
                    RowNumber = rowNo;
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);

                    MapFrom = mapFromRow;
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // The first mapped row of a station creates that station's list with its
                        // whole range and needs no overlap check; for example, offset 2 with 3
                        // points gives 2, 3 and 4.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> offsetList = new List<int>();  
                            for (int i = OffSetVal; i < (Convert.ToInt32(NPOINT.CellValue) + OffSetVal); i++)
                            {
                                offsetList.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, offsetList);
                        }
                        else
                        {
                            // Offsets are gathered in a local list and added only after all of
                            // them pass, so a conflict leaves the station's list as it was.
                            List<int> offsetVal=new List<int>();
                            for(int i=OffSetVal;i<(Convert.ToInt32(NPOINT.CellValue)+OffSetVal);i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {                                                                     
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                    offsetVal.Add(i);                         
                            }                           
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetVal);                            
                        }
                    }
                    else
                    {
                        // Reached when the row is already among MappedRows; the same overlap check
                        // runs against the station's list.
                        List<int> offsetVal = new List<int>();
                        for (int i = OffSetVal; i < (Convert.ToInt32(NPOINT.CellValue) + OffSetVal); i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {                                
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                                offsetVal.Add(i);
                        }

                        mapFromRow.offsetValTable[stationNo].AddRange(offsetVal);
                    }
                    // Remembers the range this row now holds so a later modify can move it.
                    claimedOffsets = new List<int>();
                    for (int i = OffSetVal; i < (Convert.ToInt32(NPOINT.CellValue) + OffSetVal); i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // On modify, the held offsets go to MoveMappedOffsets with the new start and
                    // the exclusive end; for example, offset 4 with 2 points passes 4 and 6. Its
                    // return becomes the new claimed list. A row without claimedOffsets, or a
                    // station without an entry, skips this step.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, OffSetVal, (Convert.ToInt32(NPOINT.CellValue) + OffSetVal));
                }
            }
            else
            {
                // Rows out of range throw before anything is attached or claimed.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies one edited value and adjusts dependent columns, collecting them in
        /// changedParamList for the caller. The logic keys go to modifyLogicParameters, NPOINTS
        /// also reshapes the logic NAME, and ASDU resets the state, ranges and defaults of Start,
        /// NPOINTS, DBAND, SELREQ and RVAL240. mode picks defaults: LOAD keeps values read from
        /// file, and INSERT may generate a NAME. Always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            
            changedParamList = new List<Parameter>();
            string changedBasicType = string.Empty;
           

            // Logic columns are handed to modifyLogicParameters and still go through the common
            // write below.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            else if (param.Key == "NPOINTS")
            {
                // NAME may be absent, so it is used only after the null check; editing NPOINTS
                // always enables it.
                Parameter NAME = (Parameter)Parameters["NAME"];
                if ( NAME != null)
                {
                    NAME.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        // On INSERT, an empty NAME gets a default from generateDefLogicName.
                        if (string.IsNullOrEmpty(NAME.XmlInnerText))
                        {
                            NAME.XmlInnerText = NAME.CellValue = generateDefLogicName(parentStation);
                        }
                    }
                    // Outside LOAD and MODIFY, NAME is reshaped for the new point count. An empty
                    // old or new count is treated as 1, and updateLogicName receives old and new,
                    // for example 2 and 4. The replaced newXmlValue also feeds the common write
                    // below.
                    if(mode!=UpdateType.LOAD && mode!=UpdateType.MODIFY && !string.IsNullOrEmpty(NAME.XmlInnerText))
                    {
                        
                        if (string.IsNullOrEmpty(param.XmlInnerText))
                            param.XmlInnerText = "1";
                        if(string.IsNullOrEmpty(newXmlValue))
                            newXmlValue="1";

                        // Keeps the old count before the value is overwritten.
                        string tmp = param.XmlInnerText;

                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        NAME.XmlInnerText = NAME.CellValue = updateLogicName(NAME.XmlInnerText,
                                                 Convert.ToInt32(tmp), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    changedParamList.Add(NAME);
                }
            }

            // Common write for every key; the ASDU handling below reads the value just stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "ASDU")
            {
                Parameter PARAM_DBAND = (Parameter)Parameters["DBAND"];
                Parameter PARAM_SELREQ = (Parameter)Parameters["SELREQ"];
                Parameter NPOINTS = (Parameter)Parameters["NPOINTS"];
                Parameter Start = (Parameter)Parameters["Start"];
                Parameter PARAM_RVAL240 = (Parameter)Parameters["RVAL240"];

                // NPOINTS as it was before the ASDU branches, which may force it to 1; it serves
                // as the old count for updateLogicName further down.
                string tmp = NPOINTS.XmlInnerText;

                // Start and NPOINTS are made editable again with the full 1 to 256 range, then
                // narrowed per ASDU.
                Start.IsCellEnabled = true;
                NPOINTS.DisplayList.Clear();
                NPOINTS.DisplayList.Add(new TextBoxRange(1, 256));
                NPOINTS.IsCellEnabled = true;

                // Outside LOAD, RVAL240 is cleared and disabled, and only the Measurands branch
                // turns it back on. In LOAD it keeps the value from file.
                if (mode != UpdateType.LOAD)
                {
                    PARAM_RVAL240.CellValue = string.Empty;
                    PARAM_RVAL240.XmlInnerText = string.Empty;
                    PARAM_RVAL240.IsCellEnabled = false;
                }
                
                // ASDU values that match no branch below leave DBAND and SELREQ as they were.
                if (newXmlValue == "Time Tagged Message"|| newXmlValue=="Time Tagged Message With Relative Time")
                {                   
                    PARAM_DBAND.IsCellEnabled = PARAM_SELREQ.IsCellEnabled = false;
                    PARAM_DBAND.XmlInnerText = PARAM_DBAND.CellValue = string.Empty;
                    PARAM_SELREQ.XmlInnerText = PARAM_SELREQ.CellValue = string.Empty;
                }
                else if (newXmlValue == "Measurands I" || newXmlValue == "Measurands II")
                {
                    // Measurands allow at most 128 points. DBAND and RVAL240 become editable and
                    // default to 0 unless loading, and SELREQ is cleared.
                    NPOINTS.DisplayList.Clear();
                    NPOINTS.DisplayList.Add(new TextBoxRange(1, 128));

                    PARAM_DBAND.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        PARAM_DBAND.XmlInnerText = PARAM_DBAND.CellValue = "0";

                    PARAM_SELREQ.IsCellEnabled = false;
                    PARAM_SELREQ.XmlInnerText = PARAM_SELREQ.CellValue = string.Empty;

                    PARAM_RVAL240.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        PARAM_RVAL240.XmlInnerText = PARAM_RVAL240.CellValue = "0";
                }
                else if (newXmlValue == "Time Tagged Measurands With Relative Time")
                {
                    PARAM_DBAND.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        PARAM_DBAND.XmlInnerText = PARAM_DBAND.CellValue = "0";

                    PARAM_SELREQ.IsCellEnabled = false;
                    PARAM_SELREQ.XmlInnerText = PARAM_SELREQ.CellValue = string.Empty;
                }
                else if (newXmlValue == "Write general commands")
                {
                    PARAM_DBAND.IsCellEnabled = false;
                    PARAM_DBAND.XmlInnerText = PARAM_DBAND.CellValue = string.Empty;
                    PARAM_SELREQ.IsCellEnabled = true;
                    // Outside LOAD, SELREQ defaults to the first list entry, Enable with XML value
                    // 1.
                    if (mode != UpdateType.LOAD)
                    {
                        PARAM_SELREQ.CellValue = ((ComboBoxRange)PARAM_SELREQ.DisplayList[0]).displayText;
                        PARAM_SELREQ.XmlInnerText = ((ComboBoxRange)PARAM_SELREQ.DisplayList[0]).xmlText;
                    }
                }
                else if (newXmlValue == "Disturbance Records(COMTRADE)")
                {
                    // Disturbance records are a single point starting at 0; every other value
                    // column is cleared and locked.
                    NPOINTS.XmlInnerText = NPOINTS.CellValue = "1";
                    PARAM_DBAND.XmlInnerText = PARAM_SELREQ.XmlInnerText = PARAM_DBAND.CellValue = PARAM_SELREQ.CellValue =
                    PARAM_RVAL240.XmlInnerText=PARAM_RVAL240.CellValue= string.Empty;
                    NPOINTS.IsCellEnabled = PARAM_DBAND.IsCellEnabled = PARAM_SELREQ.IsCellEnabled = false;

                    Start.IsCellEnabled = false;
                    Start.XmlInnerText = Start.CellValue = "0";

                    Parameter NAME = (Parameter)Parameters["NAME"];

                    if (NAME != null)
                    {
                        NAME.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(NAME.XmlInnerText))
                            {
                                NAME.XmlInnerText = NAME.CellValue = generateDefLogicName(parentStation);
                            }
                        }
                        // updateLogicName is called with 1 and 1 to match the fixed single point.
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(NAME.XmlInnerText))
                        {
                            NAME.XmlInnerText = NAME.CellValue = updateLogicName(NAME.XmlInnerText,
                                                     1, 1, parentStation);
                        }
                        changedParamList.Add(NAME);
                    }
                    

                }

                // Only profile rows manage logic columns. Digital or analog input or output basic
                // types enable LOGICEN and fill its parameters; any other type forces it to
                // Disable (0) and passes that to modifyLogicParameters.
                if (IsProfileRow)
                {
                    BasicTypes basicType = IEC103MasterRowDataType.GetBasicType(newXmlValue);
                    Parameter LOGICEN = (Parameter)Parameters["LOGICEN"];
                    Parameter NAME = (Parameter)Parameters["NAME"];

                    if (basicType == BasicTypes.DIGITAL_OUTPUT || basicType == BasicTypes.DIGITAL_INPUT
                        || basicType == BasicTypes.ANALOG_OUTPUT || basicType == BasicTypes.ANALOG_INPUT)
                    {
                        LOGICEN.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        LOGICEN.IsCellEnabled = false;
                        LOGICEN.CellValue = "Disable";
                        LOGICEN.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(LOGICEN, "0", this, mode));
                    }

                    changedParamList.Add(LOGICEN);

                    // NAME holds one ':'-separated part per point. When the part count differs
                    // from NPOINTS, NAME is enabled, and on INSERT it is rebuilt from the old
                    // count tmp to the new one; for example, NAME a:b:c with NPOINTS forced to 1
                    // calls updateLogicName with 3 and 1.
                    if (NAME != null  && !string.IsNullOrEmpty( NPOINTS.XmlInnerText)
                        && NAME.XmlInnerText.Split(':').Length != Convert.ToInt64(NPOINTS.XmlInnerText))
                    {
                        NAME.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            NAME.XmlInnerText = NAME.CellValue = updateLogicName(NAME.XmlInnerText,
                                                     Convert.ToInt32(tmp), Convert.ToInt32(NPOINTS.XmlInnerText), parentStation);
                        }
                        changedParamList.Add(NAME);
                    }
                }
                // Every ASDU change reports these five, whether they changed or not.
                changedParamList.Add(Start);
                changedParamList.Add(PARAM_DBAND);
                changedParamList.Add(PARAM_SELREQ);
                changedParamList.Add(NPOINTS);
                changedParamList.Add(PARAM_RVAL240);
            }

            // On LOAD, FT and Start values that contain '-' keep only the part before the first
            // '-'; for example, 5-9 becomes 5.
            if (mode == UpdateType.LOAD)
            {
                if (param.Key == "FT" || param.Key == "Start")
                {
                    if (newXmlValue.Contains("-"))
                    {
                        newXmlValue = newXmlValue.Split('-')[0];
                        param.CellValue = newXmlValue;
                        param.XmlInnerText = newXmlValue;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fills obj's parameters from one imported row and passes each to IsValidParameter with
        /// the row number from column 0. Columns by position: 1 is the ASDU display text, 2 FT, 3
        /// Start, 4 NPOINTS, 5 DBAND, 6 the SELREQ display text, 7 comments and 9 NAME. Parameters
        /// come from obj, while parentStation is this row's own.
        /// </summary>
        public override bool FillImportingRowValues(System.Collections.Generic.List<string> rowItem, Row obj)
        {
            Parameter ASDU = (Parameter)obj.Parameters["ASDU"];
            Parameter FT = (Parameter)obj.Parameters["FT"];
            Parameter PARAM_Start = (Parameter)obj.Parameters["Start"];
            Parameter NPOINTS = (Parameter)obj.Parameters["NPOINTS"];
            Parameter DBAND = (Parameter)obj.Parameters["DBAND"];
            Parameter SELREQ = (Parameter)obj.Parameters["SELREQ"];
            Parameter INDEX = (Parameter)obj.Parameters["INDEX"];
            Parameter Cmts = (Parameter)obj.Parameters["Cmts"];
            
            // ASDU is read as display text and converted to its XML value before the checks that
            // depend on it.
            ASDU.CellValue = Convert.ToString(rowItem[1]);
            ASDU.XmlInnerText = ASDU.GetXmlValue(ASDU.CellValue);
            IsValidParameter(ASDU, rowItem[0]);
            
            // The NPOINTS range is reset and then narrowed by ASDU before NPOINTS is validated, so
            // a Measurands row is held to 1 to 128 and any other to 1 to 256.
            NPOINTS.DisplayList.Clear();
            NPOINTS.DisplayList.Add(new TextBoxRange(1, 256));

            // Unlike ModifyParameter, nothing here enables DBAND or SELREQ; they are only
            // disabled. Otherwise they keep obj's current state, which decides whether their
            // columns are read.
            if (ASDU.XmlInnerText == "Time Tagged Message" || ASDU.XmlInnerText == "Time Tagged Message With Relative Time")
            {
                DBAND.IsCellEnabled = SELREQ.IsCellEnabled = false;
                DBAND.XmlInnerText = DBAND.CellValue = string.Empty;
                SELREQ.XmlInnerText = SELREQ.CellValue = string.Empty;
            }
            else if (ASDU.XmlInnerText == "Measurands I" || ASDU.XmlInnerText == "Measurands II")
            {
                NPOINTS.DisplayList.Clear();
                NPOINTS.DisplayList.Add(new TextBoxRange(1, 128));

                SELREQ.IsCellEnabled = false;
                SELREQ.XmlInnerText = SELREQ.CellValue = string.Empty;
            }
            else if (ASDU.XmlInnerText == "Time Tagged Measurands With Relative Time")
            {
                SELREQ.IsCellEnabled = false;
                SELREQ.XmlInnerText = SELREQ.CellValue = string.Empty;
            }
            else if (ASDU.XmlInnerText == "Write general commands")
            {
                DBAND.IsCellEnabled = false;
                DBAND.XmlInnerText = DBAND.CellValue = string.Empty;
            }

            FT.XmlInnerText = FT.CellValue = Convert.ToString(rowItem[2]);
            IsValidParameter(FT, rowItem[0]);
            PARAM_Start.XmlInnerText = PARAM_Start.CellValue = Convert.ToString(rowItem[3]);
            IsValidParameter(PARAM_Start, rowItem[0]);
            NPOINTS.XmlInnerText = NPOINTS.CellValue = Convert.ToString(rowItem[4]);
            IsValidParameter(NPOINTS, rowItem[0]);
            
            // A Time Tagged Message with FT and Start both 65535 is refused, since that is the
            // pair the diagnostic preset uses; the message includes the row number.
            if (ASDU.XmlInnerText == "Time Tagged Message")
            {
                if (Convert.ToInt64(FT.XmlInnerText) == 65535 && Convert.ToInt64(PARAM_Start.XmlInnerText) == 65535)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            // An empty DBAND takes the minimum of its first range, which InitializeParameters sets
            // to 0; a non-empty value is validated.
            if (DBAND.IsCellEnabled)
            {
                DBAND.XmlInnerText = DBAND.CellValue = Convert.ToString(rowItem[5]);
                if (string.IsNullOrEmpty(DBAND.XmlInnerText))
                {
                    DBAND.XmlInnerText = DBAND.CellValue = Convert.ToString(((TextBoxRange)DBAND.DisplayList[0]).minRange);                   
                }
                else
                {                    
                    IsValidParameter(DBAND, rowItem[0]);
                }
            }

            // SELREQ text is mapped to XML, so Disable gives 0. If the XML value comes back empty,
            // the first entry, Enable (1), is used.
            if (SELREQ.IsCellEnabled)
            {
                SELREQ.CellValue = Convert.ToString(rowItem[6]);
                SELREQ.XmlInnerText=SELREQ.GetXmlValue(SELREQ.CellValue);
                if (string.IsNullOrEmpty(SELREQ.XmlInnerText))
                {
                    SELREQ.CellValue = ((ComboBoxRange)SELREQ.DisplayList[0]).displayText;
                    SELREQ.XmlInnerText = ((ComboBoxRange)SELREQ.DisplayList[0]).xmlText;
                    
                }
                else
                {
                    IsValidParameter(SELREQ, rowItem[0]);
                }
            }

            // Comments are copied without validation.
            Cmts.XmlInnerText = Cmts.CellValue = Convert.ToString(rowItem[7]);

            if (ASDU.XmlInnerText == "Measurands I" || ASDU.XmlInnerText == "Measurands II")
            {
                INDEX.XmlInnerText = NPOINTS.XmlInnerText;
            }
            else
            {
                INDEX.XmlInnerText = "0";
            }

            // NAME from column 9 and the row number go to FillCommonParamsImportRowVals together
            // with this row's station.
            Hashtable logicParamValue = new Hashtable();
            logicParamValue.Add("NAME", Convert.ToString(rowItem[9]));
            logicParamValue.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(logicParamValue, parentStation);

            return true;
        }
    }
}
