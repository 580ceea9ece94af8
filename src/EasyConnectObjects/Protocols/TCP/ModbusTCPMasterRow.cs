/*
 * Models one row of a Modbus TCP master's point table: either a profile row owned by a station, or
 * a mapped row that takes a slice of points from a profile row. Construction first fixes the grid
 * column layout in rowColIndexTable, which depends on BasicType. It then builds the Parameters
 * collection and fills fixed defaults for diagnostic, disturbance and ZLOOP profile rows.
 * ModifyParameter is the edit path: it stores a new value, then enables, disables, clears or
 * defaults the dependent parameters and returns them so the caller can refresh those cells.
 * FillImportingRowValues applies the same dependency rules to a row read from an import table. Of
 * the two Save overloads, the mapped one also reserves the row's offsets, per station, in the
 * profile row's offsetValTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    // Defines the Modbus Slave objects i.e (Digital Inputs, Analog Inputs, Counters, Analog Outputs, Digital Outputs, 
    // Double Binary Outputs) derieved from the row class which are used for mapping.
    // The objects will have two types parameters one the normal parameters like rowdatatype,function type, offset, startWord etc
    // which can be updated by the user and other parameters which are used as extra information in the export to gateway process.
    internal class ModbusTCPMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column. InitRowColIndexTable fills it once, and
        /// InitializeParameters reads it through an (int) unboxing cast. Every key that gets a
        /// Parameter must therefore be present here, because a missing key yields null and the cast
        /// throws. Keys stored with -1 get no column of their own.
        /// </summary>
        private Hashtable rowColIndexTable = null;
        // to store mapped from row, initialized only in case of mapped row.
        private Row mapFromRow = null;
        // to store the max offset value allowed by the mapped from row, used in validation of offset.
        private int maxOffsetValue = 0;
        // to store the station number.
        private int stationNo = 0;

        // to save the parent station, mainly used in case of mapped rows.
        private Station parentStation = null;

        // to store physical row No in the case of mapped rows e.g gpc points.
        private int mRowNum = 0;
        /// <summary>
        /// Offsets this mapped row reserved in its profile row's offsetValTable; for example,
        /// offset 3 with 2 points gives [3, 4]. It is set on the first mapped Save and replaced by
        /// MoveMappedOffsets' result on a modifying Save. It stays null for profile rows and for
        /// mapped rows not yet saved, and in that null case a modifying Save moves nothing.
        /// </summary>
        private List<int> claimedOffsets;

        // Constructor which accepts the parent station, row type and whether it is diagonistic point.
        // normally called in case when the row is a profile row or row of type diagnostic or distribution point.
        public ModbusTCPMasterRow(Station pStation, EasyConnect.GlobalData.RowType type, bool isDiagPoint, bool isLoad)
        {
            // ProtocolType and ProtocolName are looked up with the same key, so both describe one
            // protocol entry; the mapped-row constructor does the same.
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master");
            // BasicType stays NULL for every row built by this constructor. InitRowColIndexTable
            // and InitializeParameters read that value and choose the profile layout, which has no
            // OFFSET column, shows SELREQ and offers the "Copy from Slave" command type.
            BasicType = EasyConnect.GlobalData.BasicTypes.NULL;
            IsProfileRow = true;
            rowType = type;
            // The flags are derived from rowType before InitializeParameters runs, since its
            // defaults branch on rowType as well. For any other row type the flags keep whatever
            // value the base class gives them.
            if (rowType == EasyConnect.GlobalData.RowType.DIAGNOSTIC)
                IsDiagPoint = true;
            if (rowType == EasyConnect.GlobalData.RowType.DISTRBNCEPOINT)
                IsDistrbncePoint = true;
            if (rowType == EasyConnect.GlobalData.RowType.ZLOOPX || rowType == EasyConnect.GlobalData.RowType.ZLOOPR)
                IsZLoop = true;
            ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            parentStation = pStation;
            // Order matters here: the column table must exist before InitializeParameters reads
            // RowColIndex values from it, or the unboxing casts fail on null.
            InitRowColIndexTable();
            InitializeParameters();
        }

        // Constructor which accepts the parent station, basic type, map from row and the 
        // physical number of the row.
        // normally called when the row is a mapped row.
        public ModbusTCPMasterRow(Station parent, EasyConnect.GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            // BasicType has to be set before InitRowColIndexTable runs. A non-NULL type adds the
            // OFFSET column, hides SELREQ and drops "Copy from Slave" from the command types.
            BasicType = basicType;
            ElementType = EasyConnect.GlobalData.ElementType.MappedRow;
            parentStation = parent;
            // InitializeParameters reads the profile row's NPOINTS and RowNumber to build OFFSET,
            // so mapFromRow must be set before it is called and must not be null for a non-NULL
            // BasicType.
            mapFromRow = mapFrom;
            // A value of 0 tells InitializeParameters to ask getNextOffsetValue for an offset. Any
            // other value is taken as a physical row number, and the offset is derived from its
            // distance to the profile row.
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        // This method initializes the parameter column indexes with key value.
        private void InitRowColIndexTable()
        {
            // Indexes are handed out in insertion order. For a profile row this gives OT 0, FT 1,
            // Format 2, Start 3, NPOINTS 4, NCHARS 5, PC 6 and so on up to SELREQ 12, COMMTYPE 13,
            // COMMPULSETIME 14 and Comments 15. For a mapped row OFFSET takes 4, which shifts
            // NPOINTS to 5 and EVENT to 12. SELREQ then drops out as -1, so COMMTYPE again lands
            // on 13 and both layouts have sixteen columns.
            rowColIndexTable = new Hashtable();
            int index = 0;
            rowColIndexTable.Add("OT", index++);
            rowColIndexTable.Add("FT", index++);
            rowColIndexTable.Add("Format", index++);
            rowColIndexTable.Add("Start", index++);
            // OFFSET exists only for mapped rows, where it is the position inside the profile row
            // being mapped from.
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", index++);
            }
            rowColIndexTable.Add("NPOINTS", index++);
            

            rowColIndexTable.Add("NCHARS", index++);
            rowColIndexTable.Add("PC", index++);
            rowColIndexTable.Add("STRTBIT", index++);
            rowColIndexTable.Add("SCALE", index++);
            rowColIndexTable.Add("MODE", index++);
            rowColIndexTable.Add("DBAND", index++);
            rowColIndexTable.Add("EVENT", index++);
            

            // SELREQ is always added so that the lookup in InitializeParameters succeeds; mapped
            // rows store -1 instead of a column number.
            if (BasicType == BasicTypes.NULL)
            {
                rowColIndexTable.Add("SELREQ", index++);
            }
            else
            {
                rowColIndexTable.Add("SELREQ", -1);
            }

            rowColIndexTable.Add("COMMTYPE", index++);
            rowColIndexTable.Add("COMMPULSETIME", index++);
            rowColIndexTable.Add("Comments", index++);

            // These keys are added with -1 only so InitializeParameters can read an index for
            // them; none of them takes a grid column.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
            rowColIndexTable.Add("SOE", -1);//hidden column
            
        }

        /// <summary>
        /// Builds the Parameters collection in a fixed order. Each Parameter pairs a display value
        /// (CellValue) with its written value (XmlInnerText), plus a grid column and an XmlIndex.
        /// XmlIndex counts up in creation order: OT 0, FT 1, Format 2, Start 3, NPOINTS 4, NCHARS
        /// 5, DIAG 6, STRTBIT 7, SCALE 8, DBAND 9, PC 10, EVENT 11, SELREQ 12, MODE 13, SOE 14,
        /// COMMTYPE 15, COMMPULSETIME 16, Comments 17, Gpc 18. The output order therefore differs
        /// from the column order, and OFFSET gets no XmlIndex. Profile rows then receive fixed
        /// defaults chosen by rowType.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = null;
            int xmlIndex = 0;
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // Profile rows are offered every object type. Mapped rows pass their BasicType and get
            // the list returned for that basic type.
            param.DisplayList = (IsProfileRow) ? ModbusTCPMasterRowDataType.GetRowDataTypeList() : ModbusTCPMasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["OT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // FT starts with no choices. Its DisplayList is filled from the chosen object type
            // when OT changes in ModifyParameter, or during import.
            param.Key = "FT";            
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["FT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Format";
            param.CellValue = string.Empty;
            // Format's choices are set later from the OT and FT pair, either in the FT branch of
            // ModifyParameter or in FillImportingRowValues.
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["Format"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Start accepts 0 to 65535. The diagnostic profile row fills in 65535, and import
            // rejects a Single Indications coil read whose range reaches that address.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = string.Empty;
            // Start, NPOINTS and STRTBIT carry Type attributes key1, key2 and key3 in their XML
            // nodes; no other parameter here has attributes.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = (int)rowColIndexTable["Start"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            if (BasicType != BasicTypes.NULL)
            {                
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
                // stationNo is only filled for mapped rows. Save later uses it as the key into the
                // profile row's offsetValTable, so each station has its own offset list within one
                // profile row.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int mapFromNPoints;
                // A profile row without an NPOINTS parameter is treated as a single point.
                // Convert.ToInt32 parses the profile row's XML text, so that text must be numeric.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter mapFromNPointsParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    mapFromNPoints = Convert.ToInt32(mapFromNPointsParam.XmlInnerText);
                }
                else
                {
                    mapFromNPoints = 1;
                }
                // The last valid offset is the point count minus one. A profile row with NPOINTS 8
                // allows offsets 0 to 7, so maxOffsetValue is 7 and the text box range is 0 to 7.
                mapFromNPoints--;
                
                maxOffsetValue = mapFromNPoints;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, mapFromNPoints));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a physical row number, the offset is its distance from the profile row:
                // mRowNum 13 and a profile RowNumber of 10 give offset 3. Without one,
                // getNextOffsetValue is asked for an offset for the profile row and this station.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                // OFFSET gets a grid column, but, unlike every other parameter here, it is given
                // no XmlIndex or XmlNodeName.
                param.RowColIndex = (int)rowColIndexTable["OFFSET"];
                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // At least one point is required, up to 65535. For String rows ModifyParameter pins
            // the value to 1.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = (int)rowColIndexTable["NPOINTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NCHARS";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // NCHARS is only enabled for String rows, by ModifyParameter and by import; every
            // other object type leaves it disabled.
            param.DisplayList.Add(new TextBoxRange(1, 200));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Characters";
            param.XmlInnerText = string.Empty;
            
            param.RowColIndex = (int)rowColIndexTable["NCHARS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);           

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG starts with XML value 1 for every row. The profile defaults below keep it only
            // for diagnostic rows and give other profile rows XmlIndex -1 with empty text. Mapped
            // rows skip those defaults and keep the 1.
            param.XmlInnerText = "1";
            param.RowColIndex = (int)rowColIndexTable["DIAG"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STRTBIT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Start Bit is counted from 1 to 16. The bit-mapped formats and an empty imported cell
            // both default it to 1.
            param.DisplayList.Add(new TextBoxRange(1, 16));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Bit";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = (int)rowColIndexTable["STRTBIT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0.00001, 100000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            // CellValue is still empty at this point, so SCALE also starts with empty XML text.
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = (int)rowColIndexTable["SCALE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["DBAND"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PC";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0.0, System.UInt32.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling  Cycle (0 – 4294967295 msec)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["PC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // EVENT, SELREQ, MODE and SOE are two-choice combos whose display text (False/True or
            // Disable/Enable) stands for XML 0 or 1. ModifyParameter stores the 0/1 form and
            // derives the shown text through GetDisplayValue.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["EVENT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["SELREQ"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MODE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Register in Combination";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["MODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);                              

            param = new Parameter();
            param.Key = "SOE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "SOE";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["SOE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Latch", "0"));
            param.DisplayList.Add(new ComboBoxRange("Pulse", "1"));
            // Only profile rows get the third command type, "Copy from Slave", with value 2.
            // ModifyParameter and import enable a pulse time only for value 1, "Pulse".
            if (BasicType == BasicTypes.NULL)
            {
                param.DisplayList.Add(new ComboBoxRange("Copy from Slave", "2"));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Command Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["COMMTYPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "COMMPULSETIME";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Pulse Time (0 – 65535 msec)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["COMMPULSETIME"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["Comments"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = (int)rowColIndexTable["Gpc"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            // Fixed defaults for special profile rows. Diagnostic rows read one coil at Start
            // 65535 with DIAG, Gpc and NPOINTS set to 1. Disturbance rows show "Disturbance
            // Record" in OT but write "Directory", and that pair is appended to OT's list so the
            // display text can be resolved. The ZLOOP check further down is separate from this
            // chain, so ZLOOP rows first pass the final else, which drops DIAG from the XML.
            if (IsProfileRow)
            {
                if (rowType == EasyConnect.GlobalData.RowType.DIAGNOSTIC)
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
                else if (rowType == EasyConnect.GlobalData.RowType.DISTRBNCEPOINT)
                {
                    
                    ((Parameter)Parameters["OT"]).CellValue = "Disturbance Record";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Directory";
                    ((Parameter)Parameters["OT"]).DisplayList.Add(new ComboBoxRange("Disturbance Record", "Directory"));

                    ((Parameter)Parameters["Start"]).CellValue = "1";
                    ((Parameter)Parameters["Start"]).XmlInnerText = "1";

                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                    // PC is only filled when the parent station has a DRPD parameter, as its
                    // display value times 1000. For example, DRPD 5 gives PC 5000.
                    if (parentStation.Parameters.Contains("DRPD"))
                    {
                        long dpd = Convert.ToInt32(((Parameter)parentStation.Parameters["DRPD"]).CellValue) * 1000;
                        ((Parameter)Parameters["PC"]).CellValue = dpd.ToString();
                        ((Parameter)Parameters["PC"]).XmlInnerText = dpd.ToString();
                    }

                    ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                    ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;

                    ((Parameter)Parameters["Comments"]).CellValue = "";
                    ((Parameter)Parameters["Comments"]).XmlInnerText = "";

                    ((Parameter)Parameters["Gpc"]).CellValue = "1";
                    ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";

                    
                }
                else
                {
                    ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                    ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
                }
                // ZLOOPX and ZLOOPR rows are single-point Analog Inputs read as Double via Read
                // Holding Register. They share PC 0, SCALE 0, DBAND 0, MODE off (0) and EVENT on
                // (1), and differ only in Start and in their comment text.
                if (rowType == EasyConnect.GlobalData.RowType.ZLOOPX || rowType == EasyConnect.GlobalData.RowType.ZLOOPR)
                {
                    ((Parameter)Parameters["OT"]).CellValue = "Analog Inputs";
                    ((Parameter)Parameters["OT"]).XmlInnerText = "Analog Inputs";

                    ((Parameter)Parameters["FT"]).CellValue = "Read Holding Register";
                    ((Parameter)Parameters["FT"]).XmlInnerText = "Read Holding Register";

                    ((Parameter)Parameters["Format"]).CellValue = "Double";
                    ((Parameter)Parameters["Format"]).XmlInnerText = "Double";

                    // ZLOOPR reads at address 65524 and ZLOOPX at 65525.
                    if (rowType == EasyConnect.GlobalData.RowType.ZLOOPR)
                    {
                        ((Parameter)Parameters["Start"]).CellValue = "65524";
                        ((Parameter)Parameters["Start"]).XmlInnerText = "65524";
                    }
                    else
                    {
                        ((Parameter)Parameters["Start"]).CellValue = "65525";
                        ((Parameter)Parameters["Start"]).XmlInnerText = "65525";
                    }

                    ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                    ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";

                    ((Parameter)Parameters["PC"]).CellValue = "0";
                    ((Parameter)Parameters["PC"]).XmlInnerText = "0";

                    ((Parameter)Parameters["SCALE"]).CellValue = "0";
                    ((Parameter)Parameters["SCALE"]).XmlInnerText = "0";

                    ((Parameter)Parameters["MODE"]).CellValue = "False";
                    ((Parameter)Parameters["MODE"]).XmlInnerText = "0";

                    ((Parameter)Parameters["DBAND"]).CellValue = "0";
                    ((Parameter)Parameters["DBAND"]).XmlInnerText = "0";

                    ((Parameter)Parameters["EVENT"]).CellValue = "True";
                    ((Parameter)Parameters["EVENT"]).XmlInnerText = "1";

                    if (rowType == EasyConnect.GlobalData.RowType.ZLOOPR)
                    {
                        ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP R";
                        ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP R";

                    }
                    else{
                        ((Parameter)Parameters["Comments"]).CellValue = "ZLOOP X";
                        ((Parameter)Parameters["Comments"]).XmlInnerText = "ZLOOP X";
                    }
                }
            }
        }

        // This will saves the parameters to the model with correct values, it will be used in the case when the object is a profile row.
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once other rows are mapped to this one, or it has children, its basic type is fixed.
            // If the OT now held maps to a different basic type than the stored BasicType, the
            // save is refused before anything is changed. A first save (isModify false) is never
            // checked.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != ModbusTCPMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            Parameter rdtParam = (Parameter)Parameters["OT"];
            Parameter ftParam = (Parameter)Parameters["FT"];
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter gpcParam = (Parameter)Parameters["Gpc"];

            // Gpc is derived from the OT, FT and Format trio, and BasicType from OT alone, so both
            // follow every edit made before the save.
            gpcParam.XmlInnerText = ModbusTCPMasterRowDataType.GetGpcNumber(rdtParam.XmlInnerText, ftParam.XmlInnerText, formatParam.XmlInnerText);
            BasicType = ModbusTCPMasterRowDataType.GetBasicType(rdtParam.XmlInnerText);
            // Only a first save creates the element key from the parent's device id and links the
            // row into parent.ChildList; a modifying save keeps the existing key and parent.
            if (!isModify)
            {
                String deviceId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on every save: rowNo 5 gives the name Row5.
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        // This will saves the parameters to the model with correct values, it will be used in the case when the object is a mapped row.
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // Gpc and BasicType are recomputed from OT, FT and Format exactly as in the profile
            // overload.
            Parameter rdtParam = (Parameter)Parameters["OT"];
            Parameter ftParam = (Parameter)Parameters["FT"];
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter gpcParam = (Parameter)Parameters["Gpc"];

            gpcParam.XmlInnerText = ModbusTCPMasterRowDataType.GetGpcNumber(rdtParam.XmlInnerText, ftParam.XmlInnerText, formatParam.XmlInnerText);
            BasicType = ModbusTCPMasterRowDataType.GetBasicType(rdtParam.XmlInnerText);

            // A missing OFFSET parameter is treated as offset 0 further down.
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter npointsParam = (Parameter)Parameters["NPOINTS"];

            // The upper bound is refreshed from the row captured at construction
            // (this.mapFromRow), so a profile NPOINTS changed since then is taken into account.
            // The registration below goes through the mapFromRow argument instead.
            if(this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // Offset and point count both come from CellValue here, not from XmlInnerText.
            int intOffset = offsetParam != null ? Convert.ToInt32(offsetParam.CellValue) : 0;
            // The last point of this row must not pass the last point of the profile row. Offset 5
            // with 3 points ends at 7 and passes when maxOffsetValue is 7; with 4 points it ends
            // at 8, and the limit exception is thrown before anything is registered.
            if ((intOffset + Convert.ToInt32(npointsParam.CellValue) - 1) <= maxOffsetValue)
            {
                // On modify, the new range is checked against the other rows' offsets and
                // replaces the offsets this row recorded in offsetValTable before.
                if (!isModify)
                {
                    // Key, name, parent and MapFrom are set only on the first save of the row.
                    RowNumber = rowNo;

                    String deviceId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);

                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);

                    MapFrom = mapFromRow;
                    // The row is added to MappedRows at most once.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // also check the offset value with others for including overlapping values in the temporary list.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            // The first mapped row for this station creates its offset list
                            // without any overlap check. For example, offset 2 with 3 points
                            // stores [2, 3, 4].
                            List<int> tempList = new List<int>();
                            for (int i = intOffset; i < (Convert.ToInt32(npointsParam.CellValue) + intOffset); i++)
                            {
                                tempList.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, tempList);
                        }
                        else
                        {
                            // Later rows for the same station are checked point by point. With [2,
                            // 3, 4] already claimed, offset 4 with 2 points collides at 4. On a
                            // collision the row is taken back out of parent.ChildList and
                            // MappedRows before the exception. Offsets are appended only after the
                            // whole range has been checked, so a failed save adds none.
                            List<int> tempList = new List<int>();
                            for (int i = intOffset; i < (Convert.ToInt32(npointsParam.CellValue) + intOffset); i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                tempList.Add(i);

                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(tempList);
                        }
                    }
                    else
                    {
                        // A row already in MappedRows is checked and appended the same way. This
                        // path reads offsetValTable[stationNo] directly, so the station must
                        // already have an entry.
                        List<int> tempList = new List<int>();
                        for (int i = intOffset; i < (Convert.ToInt32(npointsParam.CellValue) + intOffset); i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            tempList.Add(i);

                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(tempList);
                        
                    }
                    // The claimed range is recorded on the row so that a later modifying save can
                    // hand it to MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = intOffset; i < (Convert.ToInt32(npointsParam.CellValue) + intOffset); i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // The old claim goes in together with a half-open range from the offset to
                    // offset plus NPOINTS; for example, offset 3 with 2 points passes 3 and 5. The
                    // returned list becomes the new claim. If claimedOffsets is null, or the
                    // station has no entry, nothing is moved.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, intOffset, (Convert.ToInt32(npointsParam.CellValue) + intOffset));
                }
            }
            else
            {
                // An out-of-range row is rejected on both first and modifying saves, before
                // offsetValTable or the parent are touched.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// This method will modify the specified parameter with new value. Also in some cases when the parameter value changes, other  
        /// parameters concerning to the first one will also be changed. It returns the list of parameters which are changed as a result
        /// of the change in the first parameter type.
        /// </summary>
        /// <param name="param">The paremeter to be changed</param>
        /// <param name="newXmlValue">The changed new paraemeter value (Caller must called Parameter.GetXmlValue() for this value)</param>
        /// <param name="changedParamList">This is the list of parameters returned which are cahnged as side effects of the first changed Parameter</param>
        /// <param name="mode">is whether the values to be changed are from user changing value or program changing value</param>
        /// <returns>true if update succeded</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Each call returns a fresh list. Dependent parameters are appended as the branches
            // run, and one parameter can appear more than once; for example, the FT branch can add
            // NAME twice for String rows.
            changedParamList = new List<Parameter>();
            

            // Logic parameters are delegated to modifyLogicParameters, and its changed parameters
            // are passed on. The new value itself is still stored by the general write below.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // For NPOINTS, the optional NAME parameter is renumbered. The null check covers rows
            // without a NAME parameter, and then this branch does nothing.
            if (param.Key == "NPOINTS")
            {                
                Parameter nameParam = (Parameter)Parameters["NAME"];
                if (nameParam != null)
                {
                    nameParam.IsCellEnabled = true;
                    // On INSERT, an empty name is first replaced by a default from
                    // generateDefLogicName for the parent station.
                    if (mode == UpdateType.INSERT)
                    {
                        if (String.IsNullOrEmpty(nameParam.XmlInnerText))
                        {
                            nameParam.XmlInnerText = nameParam.CellValue = generateDefLogicName(parentStation);
                        }
                    }
                    // Outside LOAD and MODIFY, empty counts are read as 1, and the name is
                    // adjusted from the old count to the new one. For example, NPOINTS going from
                    // 4 to 6 calls updateLogicName(name, 4, 6, station). The old count is read
                    // before the new value is written; the general write below then stores the
                    // same value again.
                    if ((mode != UpdateType.LOAD && mode != UpdateType.MODIFY) && !String.IsNullOrEmpty(nameParam.XmlInnerText))
                    {
                        if (String.IsNullOrEmpty(param.XmlInnerText))
                            param.XmlInnerText = "1";
                        if (String.IsNullOrEmpty(newXmlValue))
                            newXmlValue = "1";
                        string oldNrows = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        nameParam.XmlInnerText = nameParam.CellValue = updateLogicName(nameParam.XmlInnerText, Convert.ToInt32(oldNrows), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    changedParamList.Add(nameParam);
                }
            }

            if (param.Key == "Comments")
            {
                // A warning box appears when the text held in XmlInnerText at this point is over
                // 48 characters. Nothing is cut here, and the edit goes on.
                if (param.XmlInnerText.Length > 48)
                {
                    MessageBox.Show(Resource.only48charactersofthecommentwillbeused,
                        Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The new value is stored for every key, with the display text derived from it, before
            // the dependency branches below read it back through Parameters.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;


            // A new object type rebuilds FT's choices and resets what depends on OT. In LOAD and
            // MODIFY the stored values are kept and only enabled states are recomputed. In any
            // other mode every dependent value except Start and NPOINTS is cleared, and the
            // type-specific defaults below are then filled in.
            if (param.Key == "OT")
            {
                Parameter rdtParam = (Parameter)Parameters["OT"];
                Parameter ftParam = (Parameter)Parameters["FT"];
                Parameter formatParam = (Parameter)Parameters["Format"];
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
                Parameter ncharsParam = (Parameter)Parameters["NCHARS"];
                Parameter strtBitParam = (Parameter)Parameters["STRTBIT"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter dbandParam = (Parameter)Parameters["DBAND"];
                Parameter pcParam = (Parameter)Parameters["PC"];
                Parameter eventParam = (Parameter)Parameters["EVENT"];
                Parameter selreqParam = (Parameter)Parameters["SELREQ"];
                Parameter modeParam = (Parameter)Parameters["MODE"];
                Parameter soeParam = (Parameter)Parameters["SOE"];
                Parameter commTypeParam = (Parameter)Parameters["COMMTYPE"];
                Parameter commPulseTimeParam = (Parameter)Parameters["COMMPULSETIME"];

                ftParam.DisplayList = ModbusTCPMasterRowDataType.GetFunctionTypeList(newXmlValue);                
                ncharsParam.IsCellEnabled = false;
                // Everything except NCHARS is enabled first, so each type branch below only has to
                // switch off what does not apply to it.
                strtBitParam.IsCellEnabled = formatParam.IsCellEnabled = ftParam.IsCellEnabled = true;
                scaleParam.IsCellEnabled = dbandParam.IsCellEnabled = pcParam.IsCellEnabled = true;
                eventParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = true;
                soeParam.IsCellEnabled = commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = true;
                npointsParam.IsCellEnabled = true;
                ncharsParam.IsCellEnabled = false;

                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    soeParam.CellValue = strtBitParam.CellValue = scaleParam.CellValue = pcParam.CellValue = string.Empty;
                    eventParam.CellValue = modeParam.CellValue = string.Empty;
                    commTypeParam.CellValue = commPulseTimeParam.CellValue = formatParam.CellValue = string.Empty;
                    selreqParam.CellValue = dbandParam.CellValue = ftParam.CellValue = string.Empty;

                    soeParam.XmlInnerText = strtBitParam.XmlInnerText = scaleParam.XmlInnerText = pcParam.XmlInnerText = string.Empty;
                    eventParam.XmlInnerText = modeParam.XmlInnerText = string.Empty;
                    commTypeParam.XmlInnerText = commPulseTimeParam.XmlInnerText = formatParam.XmlInnerText = string.Empty;
                    selreqParam.XmlInnerText = dbandParam.XmlInnerText = ftParam.XmlInnerText = string.Empty;
                    ncharsParam.CellValue = ncharsParam.XmlInnerText = string.Empty;
                }

                // Indications disable scale, select, mode, deadband and both command fields.
                // Outside LOAD and MODIFY they default to PC 1000 with EVENT and SOE 0.
                if (rdtParam.XmlInnerText == "Single Indications" || rdtParam.XmlInnerText == "Double Indications")
                {
                    scaleParam.IsCellEnabled = selreqParam.IsCellEnabled = false;
                    modeParam.IsCellEnabled = false;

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
                else if (rdtParam.XmlInnerText == "Analog Inputs" || rdtParam.XmlInnerText == "Pulse Counters")
                {
                    selreqParam.IsCellEnabled = commTypeParam.IsCellEnabled = false;
                    commPulseTimeParam.IsCellEnabled = false;
                    strtBitParam.IsCellEnabled = false;
                    // Outside LOAD and MODIFY, Format was just cleared, so this check only
                    // disables MODE when a loaded or modified row already has a single-register
                    // format.
                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        // Reset defaults for analog inputs and counters: PC 1000, with EVENT,
                        // MODE, DBAND and SOE all 0.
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
                else if (rdtParam.XmlInnerText == "Single Commands")
                {
                    // Single commands keep only Select Required, Command Type and the point
                    // fields. In reset modes both defaults are 0, shown as False and Latch.
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = dbandParam.IsCellEnabled = soeParam.IsCellEnabled = false;
                    strtBitParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    commPulseTimeParam.IsCellEnabled = false;

                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        selreqParam.XmlInnerText = "0";
                        selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);

                        commTypeParam.XmlInnerText = "0";
                        commTypeParam.CellValue = commTypeParam.GetDisplayValue(commTypeParam.XmlInnerText);

                    }
                }
                else if (rdtParam.XmlInnerText == "Double Commands")
                {
                    // Double commands disable everything except Select Required and the point
                    // fields; Select Required defaults to 0.
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = pcParam.IsCellEnabled = false;
                    eventParam.IsCellEnabled = soeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                    strtBitParam.IsCellEnabled = false;
                    modeParam.IsCellEnabled = false;
                    commPulseTimeParam.IsCellEnabled = commTypeParam.IsCellEnabled = false;

                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        selreqParam.XmlInnerText = "0";
                        selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);
                    }
                }
                else if (rdtParam.XmlInnerText == "Analog Outputs")
                {
                    // For Analog Outputs, SCALE's XML is set to 1 while its cell is left blank.
                    // The SCALE branch at the end of this method blanks the cell again on LOAD, so
                    // it stays blank after a load too.
                    commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = false;
                    pcParam.IsCellEnabled = false;
                    dbandParam.IsCellEnabled = eventParam.IsCellEnabled = soeParam.IsCellEnabled = false;
                    strtBitParam.IsCellEnabled = scaleParam.IsCellEnabled = false;
                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        scaleParam.XmlInnerText = "1";
                        scaleParam.CellValue = string.Empty;

                        selreqParam.XmlInnerText = "0";
                        selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);

                        modeParam.XmlInnerText = "0";
                        modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                    }
                }
                else if (rdtParam.XmlInnerText == "String")
                {
                    // Strings are one point wide. NPOINTS is forced to 1 and locked in every mode,
                    // and NCHARS becomes the only editable size field.
                    formatParam.IsCellEnabled = scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    soeParam.IsCellEnabled = strtBitParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                    commTypeParam.IsCellEnabled = commPulseTimeParam.IsCellEnabled = npointsParam.IsCellEnabled = false;
                    selreqParam.IsCellEnabled = false;
                    ncharsParam.IsCellEnabled = true;

                    npointsParam.XmlInnerText = npointsParam.CellValue = "1";
                    Parameter nameParam = (Parameter)Parameters["NAME"];

                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        npointsParam.XmlInnerText = npointsParam.CellValue = "1";
                        // Reset defaults for strings: PC 60000 and EVENT 0, and NAME is cleared so
                        // that it is regenerated below.
                        pcParam.XmlInnerText = "60000";
                        pcParam.CellValue = pcParam.GetDisplayValue(pcParam.XmlInnerText);
                        eventParam.XmlInnerText = "0";
                        eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);


                        if (nameParam != null)
                        {
                            nameParam.XmlInnerText = nameParam.CellValue = String.Empty;
                        }
                    }
                    // NAME, when present, is regenerated on INSERT if empty and renumbered as one
                    // point (1 to 1) outside LOAD and MODIFY. The reset just above cleared it, so
                    // an INSERT always ends with a fresh default name.
                    if (nameParam != null)
                    {
                        nameParam.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (String.IsNullOrEmpty(nameParam.XmlInnerText))
                            {
                                nameParam.XmlInnerText = nameParam.CellValue = generateDefLogicName(parentStation);
                            }
                        }
                        if ((mode != UpdateType.LOAD && mode != UpdateType.MODIFY) && !String.IsNullOrEmpty(nameParam.XmlInnerText))
                        {
                            nameParam.XmlInnerText = nameParam.CellValue = updateLogicName(nameParam.XmlInnerText, 1, 1, parentStation);
                        }
                        changedParamList.Add(nameParam);
                    }
                }

                // For profile rows, OT also controls LOGICEN. Digital and analog input/output
                // basic types enable it and fetch its dependent values from
                // getLogicParameterValues. Any other basic type forces it to Disable (XML 0) and
                // passes that through modifyLogicParameters so its dependents follow.
                if (IsProfileRow)
                {
                    BasicTypes bType = ModbusTCPMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter logicParam = (Parameter)Parameters["LOGICEN"];
                    if (bType == BasicTypes.DIGITAL_OUTPUT || bType == BasicTypes.DIGITAL_INPUT || bType == BasicTypes.ANALOG_OUTPUT || bType == BasicTypes.ANALOG_INPUT)
                    {
                        logicParam.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(bType, this, mode));

                    }
                    else
                    {
                        logicParam.IsCellEnabled = false;
                        logicParam.CellValue = "Disable";
                        logicParam.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicParam, "0", this, mode));
                    }
                    changedParamList.Add(logicParam);
                }

                // Every dependent is returned, changed or not, so the caller refreshes each cell
                // this branch may have touched.
                changedParamList.Add(ftParam);
                changedParamList.Add(formatParam);
                changedParamList.Add(npointsParam);
                changedParamList.Add(ncharsParam);
                changedParamList.Add(strtBitParam);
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
            // A new function type rebuilds Format's choices for the OT and FT pair and redisplays
            // the stored Format value against the new list. Outside LOAD and MODIFY it then clears
            // Start, NPOINTS, Format and Start Bit, and NAME too for profile rows.
            if (param.Key == "FT")
            {
                Parameter rdtParam = (Parameter)Parameters["OT"];
                Parameter ftParam = (Parameter)Parameters["FT"];
                Parameter formatParam = (Parameter)Parameters["Format"];
                Parameter strtBitParam = (Parameter)Parameters["STRTBIT"];
                Parameter strtAddrParam = (Parameter)Parameters["Start"];
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
                Parameter pcParam = (Parameter)Parameters["PC"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter modeParam = (Parameter)Parameters["MODE"];
                Parameter dbandParam = (Parameter)Parameters["DBAND"];
                Parameter eventParam = (Parameter)Parameters["EVENT"];
                Parameter selreqParam = (Parameter)Parameters["SELREQ"];
                Parameter nameParam = (Parameter)Parameters["NAME"];

                formatParam.DisplayList = ModbusTCPMasterRowDataType.GetFormatList(rdtParam.XmlInnerText, ftParam.XmlInnerText);
                formatParam.CellValue = formatParam.GetDisplayValue(formatParam.XmlInnerText);
                formatParam.IsCellEnabled = strtBitParam.IsCellEnabled = true;

                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    npointsParam.CellValue = strtAddrParam.CellValue = string.Empty;
                    npointsParam.XmlInnerText = strtAddrParam.XmlInnerText = string.Empty;
                    formatParam.CellValue = strtBitParam.CellValue = string.Empty;
                    formatParam.XmlInnerText = strtBitParam.XmlInnerText = string.Empty;
                    if (IsProfileRow)
                    {
                        nameParam.XmlInnerText = nameParam.CellValue = string.Empty;
                    }
                }

                // The cases are tested in order and the first match wins. Single Indications read
                // from registers keep Start Bit and Format but lose scale, select, mode and
                // deadband.
                if (rdtParam.XmlInnerText == "Single Indications" && (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register"))
                {
                    selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    scaleParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                }
                else if ((rdtParam.XmlInnerText == "Analog Inputs") && (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register") ||
                    rdtParam.XmlInnerText == "Pulse Counters")
                {
                    strtBitParam.IsCellEnabled = selreqParam.IsCellEnabled = false;

                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                }
                else if (rdtParam.XmlInnerText == "Analog Outputs" && (ftParam.XmlInnerText == "Force Single Register" || ftParam.XmlInnerText == "Force Multiple Registers"))
                {
                    pcParam.IsCellEnabled = dbandParam.IsCellEnabled = eventParam.IsCellEnabled = false;
                    strtBitParam.IsCellEnabled = scaleParam.IsCellEnabled = false;

                    if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                    {
                        modeParam.IsCellEnabled = false;
                    }
                }
                else if (rdtParam.XmlInnerText == "Single Commands")
                {
                    strtBitParam.IsCellEnabled = false;
                    Parameter commTypeParam = (Parameter)Parameters["COMMTYPE"];
                    Parameter commPulseTimeParam = (Parameter)Parameters["COMMPULSETIME"];
                    // Single commands by register take a bit position and format, and their
                    // command type and pulse time are cleared and disabled. With any other
                    // function type, the command type is offered instead of a format.
                    if (ftParam.XmlInnerText == "Force Single Register")
                    {
                        commTypeParam.XmlInnerText = string.Empty;
                        commTypeParam.CellValue = string.Empty;

                        commPulseTimeParam.XmlInnerText = string.Empty;
                        commPulseTimeParam.CellValue = string.Empty;

                        commPulseTimeParam.IsCellEnabled = commTypeParam.IsCellEnabled = false;
                        strtBitParam.IsCellEnabled = formatParam.IsCellEnabled = true;
                    }
                    else
                    {
                        commTypeParam.IsCellEnabled = true;
                        formatParam.IsCellEnabled = false;
                        // On LOAD the pulse time follows the stored command type: only value 1
                        // (Pulse) enables it.
                        if(mode == UpdateType.LOAD)
                        {
                            if(String.Compare(commTypeParam.XmlInnerText,"1")!=0)
                                commPulseTimeParam.IsCellEnabled = false;
                            else
                                commPulseTimeParam.IsCellEnabled = true;
                        }

                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                        {
                            // Outside LOAD and MODIFY, the command type defaults to 0 (Latch).
                            commTypeParam.XmlInnerText = "0";
                            commTypeParam.CellValue = commTypeParam.GetDisplayValue(commTypeParam.XmlInnerText);
                        }
                    }
                    changedParamList.Add(commTypeParam);
                    changedParamList.Add(commPulseTimeParam);
                }
                else if (ftParam.XmlInnerText == "Read Coil Status" || ftParam.XmlInnerText == "Read Discrete Inputs")
                {
                    // Bit reads by coil or discrete input need neither Format nor Start Bit. Only
                    // object types not matched above reach this case, for example an indication
                    // read by Read Coil Status.
                    formatParam.IsCellEnabled = strtBitParam.IsCellEnabled = false;

                }
                else if (rdtParam.XmlInnerText == "Double Commands" || rdtParam.XmlInnerText == "String" )
                {
                    // Double Commands and String rows that reach this point, with function types
                    // not matched above, also drop Format and Start Bit.
                    formatParam.IsCellEnabled = strtBitParam.IsCellEnabled = false;
                }


                // String rows stay at one point in every mode, and NAME is handled as in the OT
                // branch.
                if (rdtParam.XmlInnerText == "String")
                {
                    npointsParam.XmlInnerText = npointsParam.CellValue = "1";

                    if (nameParam != null)
                    {
                        nameParam.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (String.IsNullOrEmpty(nameParam.XmlInnerText))
                            {
                                nameParam.XmlInnerText = nameParam.CellValue = generateDefLogicName(parentStation);
                            }
                        }
                        if ((mode != UpdateType.LOAD && mode != UpdateType.MODIFY) && !String.IsNullOrEmpty(nameParam.XmlInnerText))
                        {
                            nameParam.XmlInnerText = nameParam.CellValue = updateLogicName(nameParam.XmlInnerText, 1, 1, parentStation);
                        }
                        changedParamList.Add(nameParam);
                    }

                }

                changedParamList.Add(strtBitParam);
                changedParamList.Add(npointsParam);
                changedParamList.Add(pcParam);
                changedParamList.Add(scaleParam);
                changedParamList.Add(modeParam);
                changedParamList.Add(dbandParam);
                changedParamList.Add(eventParam);
                changedParamList.Add(selreqParam);

                changedParamList.Add(formatParam);
                changedParamList.Add(strtAddrParam);
                if (nameParam != null)
                {
                    changedParamList.Add(nameParam);
                }
            }



            // A new data format decides which of Start Bit, Scale and Mode apply. Outside LOAD and
            // MODIFY, all three are re-enabled and cleared before the format-specific rules run.
            if (param.Key == "Format")
            {
                Parameter rdtParam = (Parameter)Parameters["OT"];
                Parameter formatParam = (Parameter)Parameters["Format"];
                Parameter strtBitParam = (Parameter)Parameters["STRTBIT"];
                Parameter scaleParam = (Parameter)Parameters["SCALE"];
                Parameter modeParam = (Parameter)Parameters["MODE"];
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    strtBitParam.IsCellEnabled = scaleParam.IsCellEnabled = modeParam.IsCellEnabled = true;
                    strtBitParam.CellValue = scaleParam.CellValue = modeParam.CellValue = string.Empty;
                    strtBitParam.XmlInnerText = scaleParam.XmlInnerText = modeParam.XmlInnerText = string.Empty;
                }
                // Formats that map a register's bits to points use a Start Bit, defaulted to 1,
                // and take no scale or mode.
                if (formatParam.XmlInnerText == "Single Register to be Mapped to SI" || formatParam.XmlInnerText == "Single Register to be Mapped to DI" || formatParam.XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        strtBitParam.XmlInnerText = "1";
                        strtBitParam.CellValue = strtBitParam.GetDisplayValue(strtBitParam.XmlInnerText);
                    }
                }
                else if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    // Single-register formats take neither start bit nor mode, and Scale is set to
                    // 1 in every mode, LOAD and MODIFY included.
                    strtBitParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                    scaleParam.XmlInnerText = "1";
                    scaleParam.CellValue = scaleParam.GetDisplayValue(scaleParam.XmlInnerText);
                }
                else
                {
                    // Any other format drops Start Bit; outside LOAD and MODIFY it defaults to
                    // Scale 1 and Mode 0.
                    strtBitParam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        scaleParam.XmlInnerText = "1";
                        scaleParam.CellValue = scaleParam.GetDisplayValue(scaleParam.XmlInnerText);
                        modeParam.XmlInnerText = "0";
                        modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                    }
                }
                // For Analog Outputs this runs after the format rules in every mode: Scale is
                // disabled, its XML is set to 1 and its cell is blanked.
                if (rdtParam.XmlInnerText == "Analog Outputs")
                {
                    scaleParam.IsCellEnabled = false;
                    scaleParam.XmlInnerText = "1";
                    scaleParam.CellValue = string.Empty;
                }
                changedParamList.Add(scaleParam);
                changedParamList.Add(strtBitParam);
                changedParamList.Add(modeParam);
            }

            // The command type decides the pulse time. Outside LOAD and MODIFY the pulse time is
            // first cleared and enabled. Anything but 1 (Pulse) then disables it, while Pulse
            // keeps it editable with a default of 1000 outside LOAD and MODIFY.
            if (param.Key == "COMMTYPE")
            {

                Parameter commTypeParam = (Parameter)Parameters["COMMTYPE"];
                Parameter commPulseTimeParam = (Parameter)Parameters["COMMPULSETIME"];
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    commPulseTimeParam.IsCellEnabled = true;
                    commPulseTimeParam.CellValue = string.Empty;
                    commPulseTimeParam.XmlInnerText = string.Empty;                    
                }

                if (String.Compare(commTypeParam.XmlInnerText,"1")!=0)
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

            // On LOAD, an Analog Output's scale cell is blanked after the general write. This
            // matches the blank cell set in the OT and Format branches, and the XML value is kept.
            if (param.Key == "SCALE")
            {
                Parameter rdtParam = (Parameter)Parameters["OT"];
                if (rdtParam.XmlInnerText == "Analog Outputs" && mode == UpdateType.LOAD)
                {
                    param.CellValue = string.Empty;
                }
            }
            // Every path that returns gives true.
            return true;
        }

        /// <summary>
        /// Fills obj's parameters from one imported row of strings, applying the same enable rules
        /// as ModifyParameter and reading only columns whose parameter ends up enabled. rowItem
        /// holds the row number at 0, then OT, FT, Format, Start, NPOINTS, NCHARS, PC, STRTBIT,
        /// SCALE, MODE, DBAND, EVENT, SELREQ, COMMTYPE, COMMPULSETIME and Comments at 1 to 16, and
        /// NAME at 18. Index 17 is not read. The row number is passed to IsValidParameter with each
        /// value.
        /// </summary>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            // Values are written into obj's parameters, while IsValidParameter,
            // FillCommonParamsImportRowVals and parentStation belong to this instance.
            Parameter rdtParam = (Parameter)obj.Parameters["OT"];
            Parameter ftParam = (Parameter)obj.Parameters["FT"];
            Parameter formatParam = (Parameter)obj.Parameters["Format"];
            Parameter offsetParam = (Parameter)obj.Parameters["Start"];
            Parameter npointsParam = (Parameter)obj.Parameters["NPOINTS"];
            Parameter ncharsParam = (Parameter)obj.Parameters["NCHARS"];
            Parameter pcParam = (Parameter)obj.Parameters["PC"];
            Parameter strtBitParam = (Parameter)obj.Parameters["STRTBIT"];
            Parameter scaleParam = (Parameter)obj.Parameters["SCALE"];
            Parameter modeParam = (Parameter)obj.Parameters["MODE"];
            Parameter dbandParam = (Parameter)obj.Parameters["DBAND"];
            Parameter eventParam = (Parameter)obj.Parameters["EVENT"];
            Parameter selreqParam = (Parameter)obj.Parameters["SELREQ"];
            Parameter comTypeParam = (Parameter)obj.Parameters["COMMTYPE"];
            Parameter comPulseTimeParam = (Parameter)obj.Parameters["COMMPULSETIME"];
            Parameter commentParam = (Parameter)obj.Parameters["Comments"];
            Parameter soeParam = (Parameter)obj.Parameters["SOE"];

            // Combo columns arrive as display text and are converted with GetXmlValue. OT is
            // validated before FT's choices are built from it.
            rdtParam.CellValue = Convert.ToString(rowItem[1]);
            rdtParam.XmlInnerText = rdtParam.GetXmlValue(rdtParam.CellValue);
            IsValidParameter(rdtParam, rowItem[0]);

            // FT's list is built from the imported OT before the FT text is converted and checked.
            ftParam.DisplayList = ModbusTCPMasterRowDataType.GetFunctionTypeList(rdtParam.XmlInnerText);
            ftParam.CellValue = Convert.ToString(rowItem[2]);
            ftParam.XmlInnerText = ftParam.GetXmlValue(ftParam.CellValue);
            IsValidParameter(ftParam, rowItem[0]);

            // NCHARS starts disabled here and is switched on only for String rows below.
            ncharsParam.IsCellEnabled = false;

            // Coil-based commands and indications, and all String rows, carry no data format, so
            // column 3 is skipped for them. Other rows keep the enabled state Format already has
            // on obj.
            if (rdtParam.XmlInnerText == "Single Commands" && ftParam.XmlInnerText == "Force Single Coil" ||
                rdtParam.XmlInnerText == "Double Commands" && ftParam.XmlInnerText == "Force Multiple Coils" ||
                (rdtParam.XmlInnerText == "Single Indications" || rdtParam.XmlInnerText == "Double Indications") && (ftParam.XmlInnerText == "Read Coil Status" || ftParam.XmlInnerText == "Read Discrete Inputs") || 
                rdtParam.XmlInnerText == "String")
            {
                formatParam.IsCellEnabled = false;
            }
            // These Format rules mirror the Format branch of ModifyParameter, but they set enabled
            // states only and fill no default values.
            if (formatParam.IsCellEnabled)
            {
                formatParam.DisplayList = ModbusTCPMasterRowDataType.GetFormatList(rdtParam.XmlInnerText, ftParam.XmlInnerText);
                formatParam.CellValue = Convert.ToString(rowItem[3]);
                formatParam.XmlInnerText = formatParam.GetXmlValue(formatParam.CellValue);
                IsValidParameter(formatParam, rowItem[0]);

                if (formatParam.XmlInnerText == "Single Register to be Mapped to SI" || formatParam.XmlInnerText == "Single Register to be Mapped to DI" || formatParam.XmlInnerText == "Register mapped to 16 Single Commands")
                {
                    scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                }
                else if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    strtBitParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                }
                else
                {
                    strtBitParam.IsCellEnabled = false;
                }
                if (rdtParam.XmlInnerText == "Analog Outputs")
                {
                    scaleParam.IsCellEnabled = false;
                }
            }

            // Enabled states by OT and FT pair, mirroring ModifyParameter. The chain stops at the
            // first match, and pairs matched by none keep the states set so far.
            if ((rdtParam.XmlInnerText == "Single Indications" || rdtParam.XmlInnerText == "Double Indications") && (ftParam.XmlInnerText == "Read Coil Status" || ftParam.XmlInnerText == "Read Discrete Inputs"))
            {
                strtBitParam.IsCellEnabled = scaleParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = comTypeParam.IsCellEnabled = comPulseTimeParam.IsCellEnabled = false;
            }
            else if (rdtParam.XmlInnerText == "Single Indications" && (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register"))
            {
                scaleParam.IsCellEnabled = selreqParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                dbandParam.IsCellEnabled = comTypeParam.IsCellEnabled = comPulseTimeParam.IsCellEnabled = false;
            }
            else if ((rdtParam.XmlInnerText == "Analog Inputs" || rdtParam.XmlInnerText == "Pulse Counters" ) && (ftParam.XmlInnerText == "Read Holding Register" || ftParam.XmlInnerText == "Read Input Register"))
            {
                comPulseTimeParam.IsCellEnabled = comTypeParam.IsCellEnabled = false;
                strtBitParam.IsCellEnabled = selreqParam.IsCellEnabled = false;

                if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    modeParam.IsCellEnabled = false;
                }
            }
            else if (rdtParam.XmlInnerText == "Single Commands" && ftParam.XmlInnerText == "Force Single Coil")
            {
                // Coil single commands keep Command Type and SELREQ. Pulse time starts disabled
                // and is re-enabled below only when the command type is 1.
                strtBitParam.IsCellEnabled = pcParam.IsCellEnabled = eventParam.IsCellEnabled = false;
                modeParam.IsCellEnabled = scaleParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                comPulseTimeParam.IsCellEnabled = false;
            }
            else if (rdtParam.XmlInnerText == "Single Commands" && ftParam.XmlInnerText == "Force Single Register")
            {
                // Register single commands keep Start Bit and SELREQ but have no command type or
                // pulse time.
                pcParam.IsCellEnabled = eventParam.IsCellEnabled = false;
                modeParam.IsCellEnabled = scaleParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                comPulseTimeParam.IsCellEnabled = comTypeParam.IsCellEnabled = false;
            }
            else if (rdtParam.XmlInnerText == "Double Commands" && ftParam.XmlInnerText == "Force Multiple Coils")
            {
                strtBitParam.IsCellEnabled = eventParam.IsCellEnabled = false;
                comTypeParam.IsCellEnabled = pcParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                modeParam.IsCellEnabled = scaleParam.IsCellEnabled = comPulseTimeParam.IsCellEnabled = false;
            }
            else if (rdtParam.XmlInnerText == "Analog Outputs" && ftParam.XmlInnerText == "Force Single Register")
            {
                strtBitParam.IsCellEnabled = eventParam.IsCellEnabled = false;
                pcParam.IsCellEnabled = comTypeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                scaleParam.IsCellEnabled = modeParam.IsCellEnabled = comPulseTimeParam.IsCellEnabled = false;
            }
            else if (rdtParam.XmlInnerText == "Analog Outputs" && ftParam.XmlInnerText == "Force Multiple Registers")
            {
                strtBitParam.IsCellEnabled = eventParam.IsCellEnabled = false;
                comTypeParam.IsCellEnabled = pcParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                scaleParam.IsCellEnabled = comPulseTimeParam.IsCellEnabled = false;
                if (formatParam.XmlInnerText == "Signed Single Register" || formatParam.XmlInnerText == "Unsigned Single Register")
                {
                    modeParam.IsCellEnabled = false;
                }
            }
            else if(rdtParam.XmlInnerText == "String")
            {
                scaleParam.IsCellEnabled = modeParam.IsCellEnabled = false;
                strtBitParam.IsCellEnabled = soeParam.IsCellEnabled = dbandParam.IsCellEnabled = false;
                npointsParam.IsCellEnabled = comTypeParam.IsCellEnabled = comPulseTimeParam.IsCellEnabled = false;
                selreqParam.IsCellEnabled = false;
                ncharsParam.IsCellEnabled = true;
            }
            

            // Start (held in offsetParam) and NPOINTS are read and validated for every row, with
            // no enabled check.
            offsetParam.XmlInnerText = offsetParam.CellValue = Convert.ToString(rowItem[4]);
            IsValidParameter(offsetParam, rowItem[0]);

            npointsParam.XmlInnerText = npointsParam.CellValue = Convert.ToString(rowItem[5]);
            IsValidParameter(npointsParam, rowItem[0]);

            // Address 65535 is held for the diagnostic point. A Single Indications coil read that
            // starts at or below it and reaches it is refused: Start 65530 with 6 points ends at
            // 65535 and throws, while 5 points end at 65534 and pass. Int64 arithmetic keeps the
            // sum from overflowing.
            if (rdtParam.XmlInnerText == "Single Indications" && ftParam.XmlInnerText == "Read Coil Status")
            {
                if (Convert.ToInt64(offsetParam.XmlInnerText) <= 65535 && (Convert.ToInt64(offsetParam.XmlInnerText)
                    + Convert.ToInt64(npointsParam.XmlInnerText) - 1) >= 65535)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            // Optional columns are read only when their parameter is enabled, so disabled columns
            // are ignored whatever they hold. Empty cells get defaults instead of validation: PC
            // 1000, Start Bit 1, Scale 1, Mode 0, Deadband 0, Event 0, Select 0 and Command Type
            // 0.
            if (ncharsParam.IsCellEnabled)
            {
                ncharsParam.XmlInnerText = ncharsParam.CellValue = Convert.ToString(rowItem[6]);
                IsValidParameter(ncharsParam, rowItem[0]);
            }
            if (pcParam.IsCellEnabled)
            {
                pcParam.XmlInnerText = pcParam.CellValue = Convert.ToString(rowItem[7]);
                if (String.IsNullOrEmpty(pcParam.XmlInnerText))
                {
                    pcParam.XmlInnerText = pcParam.CellValue = "1000";
                }
                else
                {
                    IsValidParameter(pcParam, rowItem[0]);
                }
            }
            if (strtBitParam.IsCellEnabled)
            {
                strtBitParam.XmlInnerText = strtBitParam.CellValue = Convert.ToString(rowItem[8]);
                if (String.IsNullOrEmpty(strtBitParam.XmlInnerText))
                {
                    strtBitParam.XmlInnerText = strtBitParam.CellValue = "1";
                }
                else
                {
                    IsValidParameter(strtBitParam, rowItem[0]);

                }
            }
            if (scaleParam.IsCellEnabled)
            {
                scaleParam.CellValue = Convert.ToString(rowItem[9]);
                scaleParam.XmlInnerText = scaleParam.GetXmlValue(scaleParam.CellValue);
                if (String.IsNullOrEmpty(scaleParam.XmlInnerText))
                {
                    scaleParam.XmlInnerText = scaleParam.CellValue = "1";
                }
                else
                {
                    IsValidParameter(scaleParam, rowItem[0]);
                }
            }
            if (modeParam.IsCellEnabled)
            {
                modeParam.CellValue = Convert.ToString(rowItem[10]);
                modeParam.XmlInnerText = modeParam.GetXmlValue(modeParam.CellValue);
                if (String.IsNullOrEmpty(modeParam.XmlInnerText))
                {
                    modeParam.XmlInnerText = "0";
                    modeParam.CellValue = modeParam.GetDisplayValue(modeParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(modeParam, rowItem[0]);
                }
            }
            if (dbandParam.IsCellEnabled)
            {
                dbandParam.XmlInnerText = dbandParam.CellValue = Convert.ToString(rowItem[11]);
                if (String.IsNullOrEmpty(dbandParam.XmlInnerText))
                {
                    dbandParam.XmlInnerText = dbandParam.CellValue = "0";
                }
                else
                {
                    IsValidParameter(dbandParam, rowItem[0]);
                }
            }
            if (eventParam.IsCellEnabled)
            {
                eventParam.CellValue = Convert.ToString(rowItem[12]);
                eventParam.XmlInnerText = eventParam.GetXmlValue(eventParam.CellValue);
                if (String.IsNullOrEmpty(eventParam.XmlInnerText))
                {

                    eventParam.XmlInnerText = "0";
                    eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);

                }
                else
                {
                    IsValidParameter(eventParam, rowItem[0]);
                }
            }
            if (selreqParam.IsCellEnabled)
            {
                selreqParam.CellValue = Convert.ToString(rowItem[13]);
                selreqParam.XmlInnerText = selreqParam.GetXmlValue(selreqParam.CellValue);
                if (String.IsNullOrEmpty(selreqParam.XmlInnerText))
                {
                    selreqParam.XmlInnerText = "0";
                    selreqParam.CellValue = selreqParam.GetDisplayValue(selreqParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(selreqParam, rowItem[0]);
                }
            }
            if (comTypeParam.IsCellEnabled)
            {
                comTypeParam.CellValue = Convert.ToString(rowItem[14]);
                comTypeParam.XmlInnerText = comTypeParam.GetXmlValue(comTypeParam.CellValue);
                if (String.IsNullOrEmpty(comTypeParam.XmlInnerText))
                {
                    comTypeParam.XmlInnerText = "0";
                    comTypeParam.CellValue = comTypeParam.GetDisplayValue(comTypeParam.XmlInnerText);
                }
                else
                {
                    IsValidParameter(comTypeParam, rowItem[0]);
                    // The pulse time column is read only for command type 1 (Pulse), which
                    // re-enables it; an empty value there defaults to 1000.
                    if(comTypeParam.XmlInnerText =="1")
                    {
                        comPulseTimeParam.IsCellEnabled = true;
                        comPulseTimeParam.XmlInnerText = comPulseTimeParam.CellValue = Convert.ToString(rowItem[15]);
                        if (String.IsNullOrEmpty(comPulseTimeParam.XmlInnerText))
                        {
                            comPulseTimeParam.XmlInnerText = comPulseTimeParam.CellValue = "1000";
                        }
                        else
                        {
                            IsValidParameter(comPulseTimeParam, rowItem[0]);
                        }
                    }
                }
            }
            // The comment is copied from column 16 without validation and without the 48-character
            // warning given when editing.
            commentParam.XmlInnerText = commentParam.CellValue = Convert.ToString(rowItem[16]);

            // NAME and the row number are handed to FillCommonParamsImportRowVals together with
            // this row's parent station.
            Hashtable objFillHashTable = new Hashtable();
            objFillHashTable.Add("NAME", Convert.ToString(rowItem[18]));
            objFillHashTable.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(objFillHashTable, parentStation);
            // Every path that returns gives true.
            return true;
        }

    }
}
