/*
 * Models one configuration row of a DLMS master station as a keyed set of Parameter objects. A row
 * is either a profile row that names a DLMS object, or a mapped row that points at an offset
 * inside another row. The constructors set the row kind and APPCNTXT, build the column-index
 * table, then create every parameter with its defaults. ModifyParameter checks one edited value
 * and cascades it through IC, ID, GPC and the scaler and profile settings, returning what changed.
 * Save checks the row, packs its identifiers into the hidden REF parameters and attaches it to its
 * parent; a mapped row also claims an offset in its source row's per-station table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Every method here reads parameters by string key, so the keys created in
    /// InitializeParameters must match those used in InitRowColIndexTable, ModifyParameter, the
    /// Save overloads and the import code. The rowColIndexTable lookups throw KeyNotFoundException
    /// for any key the table lacks. Parameters, ChildList, MappedRows, RowNumber and the element
    /// key come from the base type.
    /// </summary>
    class DLMSMasterRow : Row
    {
        /// <summary>
        /// this variable will have the column indexes for profile & mapped rows
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// 1 for OBIS
        /// 2 for Basename
        /// </summary>
        int APPCNTXT;

        /// <summary>
        /// Source row of a mapped row. Its NPOINTS sets the allowed offset range, its RowNumber
        /// turns a known row number into an offset, and its offsetValTable records which offsets
        /// each station has already claimed. The profile-row constructors leave it null.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Highest offset this mapped row may use: the source row's NPOINTS minus one. For example,
        /// NPOINTS "8" gives 7.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Parent station number parsed to an int in the OFFSET branch of InitializeParameters. It
        /// keys the source row's offsetValTable, so it is set only for rows whose BasicType is not
        /// NULL, which are the mapped rows.
        /// </summary>
        int stationNo;
        /// <summary>
        /// Offsets this mapped row has registered in its source row's table. It is set on the first
        /// Save of a new row and passed to MoveMappedOffsets on later modifying saves. It stays
        /// null until such a first Save has run on this instance.
        /// </summary>
        List<int> claimedOffsets;
        /// <summary>
        /// Station given to every constructor. It is read for StationNo when offsets are computed,
        /// and cast to DLMSMasterStation to read the application context value during edits.
        /// </summary>
        Station parentStation;
        /// <summary>
        /// Row number handed to the mapped-row constructor. When it is nonzero, the initial offset
        /// is its distance from the source row; when it is zero, getNextOffsetValue picks the
        /// offset instead.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Chooses the diagnostic preset that InitializeParameters applies: 1 or 2. Any other value
        /// applies no preset. Only the first constructor assigns it; the others leave it at 0.
        /// </summary>
        int diagNo = 0;

        #region constructors

        /// <summary>
        /// Creates a profile row, optionally a diagnostic one whose preset values are chosen by
        /// diagNo. BasicType is set to NULL before the column table is built, so no OFFSET column
        /// is reserved and GPC lands in column 4.
        /// </summary>
        public DLMSMasterRow(Station pStation, bool isDiagPoint, int APPCNTXT, int diagNo,bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("DLMSMaster");
            ProtocolName = ProtocolList.getProtocolName("DLMSMaster");
            BasicType = BasicTypes.NULL;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = GlobalData.ElementType.ProfileRow;
            this.APPCNTXT = APPCNTXT;
            this.diagNo = diagNo;
            parentStation = pStation;
            // The column table must exist before InitializeParameters runs, because every
            // parameter created there looks up its RowColIndex in it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Creates a mapped row of the given basic type that points into mapFrom. BasicType is
        /// assigned before InitRowColIndexTable so the OFFSET column is included and every later
        /// column shifts by one. A nonzero mapRowNum fixes the initial offset.
        /// </summary>
        public DLMSMasterRow(Station parent,BasicTypes basicType, int APPCNTXT,Row mapFrom,int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("DLMSMaster");
            ProtocolName = ProtocolList.getProtocolName("DLMSMaster");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            this.APPCNTXT = APPCNTXT;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Creates a plain profile row that copies APPCNTXT from an existing row. parentRow must be
        /// a DLMSMasterRow or the cast throws InvalidCastException. diagNo stays 0, so no
        /// diagnostic preset is applied.
        /// </summary>
        public DLMSMasterRow(Station parent, Row parentRow)
        {
            ProtocolType = ProtocolList.getProtocol("DLMSMaster");
            ProtocolName = ProtocolList.getProtocolName("DLMSMaster");
            IsProfileRow = true;
            IsDiagPoint = false;
            BasicType = BasicTypes.NULL;
            ElementType = GlobalData.ElementType.ProfileRow;
            APPCNTXT = ((DLMSMasterRow)parentRow).APPCNTXT;
            parentStation = parent;
            InitRowColIndexTable();
            InitializeParameters();
        }

        #endregion

        /// <summary>
        /// Gives visible parameters consecutive grid columns in insertion order and gives hidden
        /// ones -1. For a profile row this runs OBIS 0, IC 1, ID 2, Base 3, GPC 4 through Comments
        /// 16. A mapped row inserts OFFSET at 4, so GPC becomes 5 and Comments 17. Hidden keys
        /// still need entries, because InitializeParameters reads RowColIndex for each parameter it
        /// creates. Dictionary.Add throws on a repeated key, so each key may appear only once.
        /// </summary>
        private void InitRowColIndexTable(){
            rowColIndexTable = new Dictionary<string,int>();
            //add mapped row keys
            int i = 0;
            rowColIndexTable.Add("OBIS", i++);
            rowColIndexTable.Add("IC", i++);
            rowColIndexTable.Add("ID", i++);
            rowColIndexTable.Add("Base", i++);
            if (BasicType != BasicTypes.NULL)
            {
                //add offset parameterif row type is not null
                rowColIndexTable.Add("OFFSET", i++);
            }
            rowColIndexTable.Add("GPC", i++);
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("EVENTS",i++);
            rowColIndexTable.Add("READINTERVAL", i++);
            rowColIndexTable.Add("PCAT", i++);
            rowColIndexTable.Add("DAYENTRY", i++);
            rowColIndexTable.Add("HDBUF", i++);
            rowColIndexTable.Add("ENSELACC", i++);
            rowColIndexTable.Add("PTYPE", i++);
            rowColIndexTable.Add("SPO", i++);
            rowColIndexTable.Add("APSC",i++);
            rowColIndexTable.Add("MANSC",i++);
            rowColIndexTable.Add("Comments", i++);
            //add hidden rows
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("REF1", -1);
            rowColIndexTable.Add("REF2", -1);
            rowColIndexTable.Add("REF4", -1);
            rowColIndexTable.Add("ACCSEL", -1);
            rowColIndexTable.Add("ROWSEL1", -1);
            rowColIndexTable.Add("ROWSEL2", -1);
            rowColIndexTable.Add("COLSEL1", -1);
            rowColIndexTable.Add("COLSEL2", -1);
            rowColIndexTable.Add("TIME1", -1);
            rowColIndexTable.Add("TIME2", -1);
            rowColIndexTable.Add("WILDCARDPERIOD", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("REF3", -1);
        }

        /// <summary>
        /// Builds each parameter with its grid control, default display text (CellValue), stored
        /// value (XmlInnerText), enable state and grid column, then adds it under its key. The
        /// counter i hands out XmlIndex in creation order, which differs from the column order in
        /// rowColIndexTable. OFFSET takes no XmlIndex and does not advance the counter. The
        /// diagnostic presets, or the blanking of DIAG and REF3, run last, once every key exists.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int i = 0;
            #region mapped row params
            #region OBIS
            param = new Parameter();
            param.Key = "OBIS";
            param.CellValue = "0.0.0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            // OBIS is editable only when APPCNTXT is 1. The default keeps the six dotted groups
            // that fillKeyParameters and the OBIS check in ModifyParameter split on.
            param.IsCellEnabled = (APPCNTXT == 1);
            param.IsHeading = false;
            param.HeaderText = "Object Identifier";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region Interface Class
            param = new Parameter();
            param.Key = "IC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each display text maps to the interface class number kept in XmlInnerText; for
            // example, "Register" stores "3". This list offers 1, 3, 4, 5, 7 and 8, while
            // getIDMethod and getDataType also handle further class numbers.
            param.DisplayList.Add(new ComboBoxRange("Data", "1"));
            param.DisplayList.Add(new ComboBoxRange("Register", "3"));
            param.DisplayList.Add(new ComboBoxRange("Extended Register", "4"));
            param.DisplayList.Add(new ComboBoxRange("Demand Register ", "5"));
            param.DisplayList.Add(new ComboBoxRange("Profile", "7"));
            param.DisplayList.Add(new ComboBoxRange("Clock", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Interface Class";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region Base
            param = new Parameter();
            param.Key = "Base";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Base is editable only when APPCNTXT is 2. Its 0-65535 range matters because
            // fillKeyParameters ORs Base into a 16-bit slot of REF2.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = (APPCNTXT == 2);
            param.IsHeading = false;
            param.HeaderText = "Base name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region ID
            param = new Parameter();
            param.Key = "ID";
            param.CellValue = string.Empty;
            // ID starts with an empty choice list. ModifyParameter fills it from getIDMethod when
            // IC changes, and the import code rebuilds it before converting the imported ID text.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Attribute/Method Index";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "attrMethID");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region OFFSET
            // Only rows with a non-NULL BasicType, that is mapped rows, get an OFFSET. mapFromRow
            // and parentStation must therefore be set here, since both are dereferenced without
            // checks.
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);
                #region Getting the NPOINTS of the map from row
                int maxOffset;
                // A source row without NPOINTS counts as a single point, which leaves the offset
                // range at 0-0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter mapFromRowParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxOffset = Convert.ToInt32(mapFromRowParam.XmlInnerText);
                }
                else maxOffset = 1;
                // Turns a point count into the highest zero-based offset. For example, NPOINTS "8"
                // gives 7, so the text box accepts 0 through 7.
                maxOffset--;//(0-(maxOffset-1))
                maxOffsetValue = maxOffset;
                #endregion
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, maxOffset));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // A nonzero mRowNum belongs to a mapped row that already exists, so its offset is
                // its distance from the source row: row 12 mapped from row 10 gives "2". Otherwise
                // the next free offset for this station number is requested.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }
            #endregion

            #region GPC
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer the full data type list. Mapped rows offer only the types that
            // fit the basic type they were created with.
            param.DisplayList = ((IsProfileRow) ? DLMSMasterRowDataType.GetRowDataTypeList() : DLMSMasterRowDataType.GetRowDataTypeList(BasicType));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region NPOINTS
            // Fixed at "1" and locked here. It is the value that a row mapped from this row reads
            // as its point count.
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region DBAND
            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region EVENTS
            param = new Parameter();
            param.Key = "EVENTS";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Events";
            // CellValue holds the display text and XmlInnerText the matching stored value. The
            // defaults keep the two in step, here "Disable" and "0", and later edits set both
            // together.
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key; 
            param.Key = "EVENTS";
            Parameters.Add("EVENTS", param);
            #endregion


            #region DIAG
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG starts with stored value "1" and no header. The end of this method keeps it
            // only for diagnostic rows.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region ACCSEL
            // ACCSEL and the selection fields after it are created locked. validateRanges checks
            // the ROWSEL, COLSEL and TIME pairs only while both members of a pair are enabled.
            param = new Parameter();
            param.Key = "ACCSEL";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("By Range", "1"));
            param.DisplayList.Add(new ComboBoxRange("By Entry", "2"));
            param.DisplayList.Add(new ComboBoxRange("Wild card by Month", "3"));
            param.DisplayList.Add(new ComboBoxRange("Wild card by Week", "4"));
            param.DisplayList.Add(new ComboBoxRange("Wild card by Day", "5"));
            param.DisplayList.Add(new ComboBoxRange("Wild card by Hour", "6"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Access Selector";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region ROWSEL1
            param = new Parameter();
            param.Key = "ROWSEL1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // This upper bound is beyond the Int32 range, which is why validateRanges compares the
            // ROWSEL pair as Int64.
            param.DisplayList.Add(new TextBoxRange(1, 4294967296));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "From Entry";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region ROWSEL2
            param = new Parameter();
            param.Key = "ROWSEL2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967296));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "To Entry";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region COLSEL1
            param = new Parameter();
            param.Key = "COLSEL1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "From Value";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region COLSEL2
            param = new Parameter();
            param.Key = "COLSEL2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "To Value";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region TIME1
            param = new Parameter();
            param.Key = "TIME1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.DATETIMEPICKER;
            // This day-first format is the text that compareDates splits on space, '/' and ':'
            // when it checks the From and To times.
            param.Format = "dd/MM/yyyy H:m:s";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "From Date & Time (DD/MM/YYYY h:m:s)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region TIME2
            param = new Parameter();
            param.Key = "TIME2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.DATETIMEPICKER;
            param.Format = "dd/MM/yyyy H:m:s";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "To Date & Time (DD/MM/YYYY h:m:s)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region WILDCARDPERIOD
            param = new Parameter();
            param.Key = "WILDCARDPERIOD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled =  false;
            param.IsHeading = false;
            param.HeaderText = "Select period  for wild card";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region READINTERVAL
            param = new Parameter();
            param.Key = "READINTERVAL";
            // The default read interval uses the DD:h:m:s form that validateREADINTERVAL accepts:
            // zero days, one hour, zero minutes and zero seconds.
            param.CellValue = "0:1:0:0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Periodic Scan Setting (DD:h:m:s)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #endregion
            #region Profile Row Parameters
            #region PCAT
            // PCAT and the profile settings after it are created locked. ModifyParameter unlocks
            // them only for IC 7 with ID 2, and which of them it unlocks depends on the station's
            // application context.
            param = new Parameter();
            param.Key = "PCAT";
            param.CellValue = "Historic";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Historic", "1"));
            param.DisplayList.Add(new ComboBoxRange("Instantaneous", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Profile Category";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region NUMBER OF ENTRIES IN A DAY
            param = new Parameter();
            param.Key = "DAYENTRY";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 1000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of entries in a day";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region hdBufferStorage
            param = new Parameter();
            param.Key = "HDBUF";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 90));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Historic Data Buffer Storage(0 – 90 days)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region Encrypted Selective Access
            param = new Parameter();
            param.Key = "ENSELACC";
            param.CellValue = "Yes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Selective Access";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion           
            #region Profile Type
            param = new Parameter();
            param.Key = "PTYPE";
            param.CellValue = "NA";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("NA", "0"));
            param.DisplayList.Add(new ComboBoxRange("Event Profile", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Profile Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion    
        #region Scaler Profile Obis
            // SPO defaults to the all-zero dotted form. Save registers SPO in the station's
            // SPOList only when it differs from this default text.
            param = new Parameter();
            param.Key = "SPO";
            param.CellValue = "0.0.0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Scaler Profile Obis";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
       #region Apply Scaler
            // APSC and MANSC start enabled. Later IC, ID, GPC and PTYPE edits lock them and reset
            // them to "No" and "1" for combinations that do not qualify.
            param = new Parameter();
            param.Key = "APSC";
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Apply scaler";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
                #region Manual Scaler
            param = new Parameter();
            param.Key = "MANSC";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0.00001, 100000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Manual Scale";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #endregion
            #region hidden parameters

            #region REF1
            // The REF parameters are hidden. fillKeyParameters fills REF1, REF2 and REF4 on Save,
            // and the diagnostic presets fill REF1 to REF4. Each one also carries a Type XML
            // attribute.
            param = new Parameter();
            param.Key = "REF1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region REF2
            param = new Parameter();
            param.Key = "REF2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region REF3
            param = new Parameter();
            param.Key = "REF3";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region REF4
            param = new Parameter();
            param.Key = "REF4";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #region Comments
            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            #endregion
            #region if row is diagnostic row,then automatically fill the required parameters
            // Presets OBIS, Base, IC, GPC, ID and more, so a diagnostic row needs no input. The
            // Comments text set here doubles as a marker: fillKeyParameters picks the REF1 and
            // REF2 values by comparing Comments with these exact strings. Non-diagnostic rows
            // instead get DIAG and REF3 with XmlIndex -1 and empty stored text.
            if (IsDiagPoint) {
                switch (diagNo) {
                    // Preset 1 stores IC 1, GPC 1, ID 2 and a zero read interval, and sets REF3
                    // and REF4 to 1.
                    case 1://master diagnostic point
                        ((Parameter)Parameters["OBIS"]).CellValue = "0.0.0.0.0.0";
                        ((Parameter)Parameters["OBIS"]).XmlInnerText = "0.0.0.0.0.0";
                        ((Parameter)Parameters["Base"]).CellValue = "0";
                        ((Parameter)Parameters["Base"]).XmlInnerText = "0";
                        ((Parameter)Parameters["IC"]).CellValue = "Data";
                        ((Parameter)Parameters["IC"]).XmlInnerText = "1";
                        ((Parameter)Parameters["GPC"]).CellValue = "Digital Input";
                        ((Parameter)Parameters["GPC"]).XmlInnerText = "1";
                        ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                        ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                        ((Parameter)Parameters["READINTERVAL"]).CellValue = "0:0:0:0";
                        ((Parameter)Parameters["READINTERVAL"]).XmlInnerText = "0:0:0:0";
                        ((Parameter)Parameters["Comments"]).CellValue = "Diagnostic Point Event";
                        ((Parameter)Parameters["Comments"]).XmlInnerText = "Diagnostic Point Event";
                        ((Parameter)Parameters["DIAG"]).CellValue = "1";
                        ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                        ((Parameter)Parameters["ID"]).CellValue = "Value(Attribute-2)";
                        ((Parameter)Parameters["ID"]).XmlInnerText = "2";
                        ((Parameter)Parameters["REF3"]).CellValue = "1";
                        ((Parameter)Parameters["REF3"]).XmlInnerText = "1";
                        ((Parameter)Parameters["REF4"]).CellValue = "1";
                        ((Parameter)Parameters["REF4"]).XmlInnerText = "1";
                        break;
                    // In the event-profile preset, REF1 and REF2 get stored values with empty
                    // display text. REF3 and REF4 are cleared here, where preset 1 sets them to 1.
                    case 2://master eventprofile diagnostic point
                        ((Parameter)Parameters["GPC"]).CellValue = "Event Profile";
                        ((Parameter)Parameters["GPC"]).XmlInnerText = "9";
                        ((Parameter)Parameters["OBIS"]).CellValue = "0.0.0.0.0.0";
                        ((Parameter)Parameters["OBIS"]).XmlInnerText = "0.0.0.0.0.0";
                        ((Parameter)Parameters["Base"]).CellValue = "0";
                        ((Parameter)Parameters["Base"]).XmlInnerText = "0";
                        ((Parameter)Parameters["EVENTS"]).CellValue = "Enable";
                        ((Parameter)Parameters["EVENTS"]).XmlInnerText = "1";
                        ((Parameter)Parameters["READINTERVAL"]).CellValue = "0:0:0:0";
                        ((Parameter)Parameters["READINTERVAL"]).XmlInnerText = "0:0:0:0";
                        ((Parameter)Parameters["Comments"]).CellValue = "Event Profile";
                        ((Parameter)Parameters["Comments"]).XmlInnerText = "Event Profile";
                        ((Parameter)Parameters["REF1"]).CellValue = "";
                        ((Parameter)Parameters["REF1"]).XmlInnerText = "65534";
                        ((Parameter)Parameters["REF2"]).CellValue = "";
                        ((Parameter)Parameters["REF2"]).XmlInnerText = "65534";
                        ((Parameter)Parameters["DIAG"]).CellValue = "1";
                        ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                        ((Parameter)Parameters["REF3"]).CellValue = string.Empty; 
                        ((Parameter)Parameters["REF3"]).XmlInnerText = string.Empty;
                        ((Parameter)Parameters["REF4"]).CellValue = string.Empty; 
                        ((Parameter)Parameters["REF4"]).XmlInnerText = string.Empty;
                        break;
                }
            }
            else {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
                ((Parameter)Parameters["REF3"]).XmlIndex = -1;
                ((Parameter)Parameters["REF3"]).XmlInnerText = string.Empty;
            }
            #endregion
        }

        /// <summary>
        /// Saves a profile row. All checks run before the row is attached: first the key field
        /// required by the application context, then the basic-type lock, then the ranges. Only
        /// after they pass is BasicType recomputed and, for a new row, a key created and the row
        /// added to its parent. A failed check therefore throws before the row joins the parent's
        /// ChildList.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // The context comes from the parent station, not from this row's APPCNTXT. Context 1
            // needs a stored OBIS value and context 2 a stored Base value; any other context value
            // skips both checks.
            if (((DLMSMasterStation)parent).GetApplicationContextValue() == 1) {
                if (((Parameter)Parameters["OBIS"]).XmlInnerText.Equals(string.Empty))
                {
                    throw new Exception(Resource.youcantimportthisprofilepoints );
                }
            }
            else if (((DLMSMasterStation)parent).GetApplicationContextValue() == 2) {
                if (((Parameter)Parameters["Base"]).XmlInnerText.Equals(string.Empty))
                {
                    throw new Exception(Resource.youcantimportthisprofilepoints);
                }
            }

            Parameter attributeMethodId = (Parameter)Parameters["GPC"];
            Parameter ic = (Parameter)Parameters["IC"];
            // When editing a row that already has mapped rows or children, the basic type implied
            // by the new IC and GPC must equal the current BasicType. For example, on a row with
            // one mapped row, any IC or GPC change that yields a different basic type is refused.
            if(isModify && (MappedRows.Count>0 || ChildList.Count>0) && BasicType!= DLMSMasterRowDataType.GetBasicType(ic.XmlInnerText,attributeMethodId.XmlInnerText))
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            validateRanges(this);
            // REF values are packed after the range check and before BasicType is reassigned, so
            // they always reflect the parameters being saved.
            fillKeyParameters();
            BasicType = DLMSMasterRowDataType.GetBasicType(ic.XmlInnerText, attributeMethodId.XmlInnerText);
            // Only a new row gets a fresh element key, built from the parent's device ID, and
            // joins the parent's ChildList. On modify, the existing key and Parent are kept.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // RowNumber and Name are refreshed on every save, so moving a row renames it; for
            // example, rowNo 5 gives "Row5".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
            #region add scaler profile obis row to scaler obis list
            // A non-default SPO is added to the station's SPOList once; a value already present is
            // not added again.
            if (((Parameter)Parameters["SPO"]).XmlInnerText != "0.0.0.0.0.0") {
                if (!((DLMSMasterStation)Parent).SPOList.Contains(((Parameter)Parameters["SPO"]).XmlInnerText))
                    ((DLMSMasterStation)Parent).SPOList.Add(((Parameter)Parameters["SPO"]).XmlInnerText);
            }
            #endregion
            #region if the saved row is scaler obis,then you should modify the scaler profile object & logic object.
            // If any row names this row's OBIS as its scaler profile, this row is forced into
            // scaler-profile form.
            if (((DLMSMasterStation)Parent).SPOList.Contains(((Parameter)Parameters["OBIS"]).XmlInnerText))
                modifySPObisRow((Station)Parent);
            #endregion
        }

        /// <summary>
        /// Saves a mapped row. Unlike the profile Save, it runs no application-context or
        /// basic-type checks. Range checks and REF packing come first. Then a new row claims its
        /// OFFSET in mapFromRow.offsetValTable under stationNo, while a modified row moves its
        /// existing claim.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter attributeMethodId = (Parameter)Parameters["GPC"];
            Parameter ic = (Parameter)Parameters["IC"];

            validateRanges(this);
            fillKeyParameters();
            BasicType = DLMSMasterRowDataType.GetBasicType(ic.XmlInnerText, attributeMethodId.XmlInnerText);

            // OFFSET exists only on rows built by the mapped-row constructor, which is the kind of
            // row this overload is meant for.
            Parameter offset = (Parameter)Parameters["OFFSET"];
            int maxOffset;
            if (Parameters.Contains("NPOINTS"))
            {
                Parameter mapFromRowParam = (Parameter)Parameters["NPOINTS"];
                maxOffset = Convert.ToInt32(mapFromRowParam.CellValue);
            }
            // The OFFSET display text must parse as an integer; Convert.ToInt32 throws on other
            // text before anything is attached.
            int offsetVal = Convert.ToInt32(offset.CellValue);
            if (!isModify)
            {
                RowNumber = rowNo;
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Name = "Row" + rowNo;
                Parent = parent;
                parent.ChildList.Add(this);
                MapFrom = mapFromRow;
                // The offset table keeps one list of claimed offsets per station number. Two
                // stations may use the same offset, but one station may not claim the same offset
                // twice.
                if (!mapFromRow.MappedRows.Contains(this))
                {
                    mapFromRow.MappedRows.Add(this);
                    // First mapping for this station: its list starts with this offset. For
                    // example, station 5 with offset 2 creates the entry 5 → [2].
                    if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                    {
                        List<int> offsetval = new List<int>();
                        offsetval.Add(offsetVal);
                        mapFromRow.offsetValTable.Add(stationNo, offsetval);
                    }
                    else
                    {
                        List<int> offsetval = new List<int>();
                        // On a repeated offset, the ChildList and MappedRows additions are undone
                        // before throwing, so a rejected row is left attached nowhere. For
                        // example, with [0, 2] claimed, offset 2 throws, while offset 3 makes the
                        // list [0, 2, 3].
                        if (mapFromRow.offsetValTable[stationNo].Contains(offsetVal))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        offsetval.Add(offsetVal);
                        mapFromRow.offsetValTable[stationNo].AddRange(offsetval);
                    }
                }
                else
                {
                    // The row was already in MappedRows: the same repeated-offset check applies,
                    // using the list already stored for this station.
                    List<int> offsetval = new List<int>();
                    if (mapFromRow.offsetValTable[stationNo].Contains(offsetVal))
                    {
                        parent.ChildList.Remove(this);
                        mapFromRow.MappedRows.Remove(this);
                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                    }
                    offsetval.Add(offsetVal);
                    mapFromRow.offsetValTable[stationNo].AddRange(offsetval);
                }
                // Remembers the single offset claimed, so a later modifying save can move it.
                claimedOffsets = new List<int> { offsetVal };
            }
            else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
            {
                // On modify, MoveMappedOffsets gets the earlier claims plus offsetVal and
                // offsetVal + 1 as the new bounds, and its result becomes the new claim list.
                // Instances whose first Save never ran keep claimedOffsets null and skip the move.
                claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offsetVal, offsetVal + 1);
            }
        }

        /// <summary>
        /// Applies one edited value and updates the parameters that depend on it. A failed check
        /// shows a message box and returns false before the value is stored, so a rejected edit
        /// leaves the parameter unchanged. On success it returns true, and changedParamList holds
        /// each parameter whose value or enable state may have changed. LOAD rebuilds from stored
        /// values; modes other than LOAD and MODIFY, such as INSERT, also clear dependent choices.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string oldCellValue = string.Empty;
            #region if the key parameters changed
            // Keys not created in this file are passed to modifyLogicParameters, and the
            // parameters it changes are collected first.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            #endregion
            #region  READINTEVAL field format validation
            // Format checks are skipped in LOAD, so values stored earlier are taken as they are.
            if (param.Key == "READINTERVAL" && mode != UpdateType.LOAD)
            {
                if (!validateREADINTERVAL(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + ". " + param.HeaderText + " " + Resource.formatshouldbe + " \"DD(0-45):h(0-23):m(0-59):s(0-59)\" ",
                        param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            #endregion
            #region OBIS FIELD VALIDATION
            if (param.Key == "OBIS" && mode != UpdateType.LOAD)
            {
                // Only the first dotted group is range-checked; for example, a value starting
                // "128." is refused while one starting "127." passes.
                string[] tempinnerText = newXmlValue.Split('.');
                if (Convert.ToInt32(tempinnerText[0]) > 127) {
                    MessageBox.Show(Resource.thefirstfieldof + " " + param.HeaderText + " " + Resource.shouldbeinbetween0127, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            #endregion
            #region Scaler profile obis & Object identifier cannt be same.
            // In context 1 a row cannot be its own scaler profile: an SPO equal to the row's
            // stored OBIS is refused.
            if (param.Key == "SPO" && ((DLMSMasterStation)parentStation).GetApplicationContextValue() == 1) {
                Parameter param1 = (Parameter)Parameters["OBIS"];
                if (param1.XmlInnerText == newXmlValue) {
                    MessageBox.Show(Resource.scalerprofileobisandobjectidentifiercantbeofthesamevalue, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            #endregion
            #region comments length
            if (param.Key == "Comments") {
                // Text over 48 characters only triggers a warning; the full text is still stored.
                if (newXmlValue != null && newXmlValue.Length > 48) {
                    MessageBox.Show(Resource.only48charactersofthecommentwillbeused, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
            }
            #endregion
            #region update the key param value
            // The old display text is kept so that the GPC branch can tell whether the selection
            // really changed before it resets the read interval.
            oldCellValue = param.CellValue;
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            #endregion

            #region related parameter modifications

            #region if key param IC order changed,change the remaining parameters values accordingly
            // A new IC resets the profile settings to their defaults and locks them, then rebuilds
            // the ID choices from getIDMethod. Depending on the mode, it then rebuilds the GPC
            // choices and works out which of APSC, MANSC and the profile settings become editable.
            if (param.Key == "IC")
            {
                Parameter param1 = (Parameter)Parameters["GPC"];
                Parameter param2 = (Parameter)Parameters["ID"];
                Parameter pReadInterval = (Parameter)Parameters["READINTERVAL"];
                Parameter pDayEntry = (Parameter)Parameters["DAYENTRY"];
                Parameter pPcat = (Parameter)Parameters["PCAT"];
                Parameter enselect = (Parameter)Parameters["ENSELACC"];
                Parameter hdBufferStorage = (Parameter)Parameters["HDBUF"];
                Parameter spo = (Parameter)Parameters["SPO"];
                Parameter ptype = (Parameter)Parameters["PTYPE"];
                Parameter appsc = (Parameter)Parameters["APSC"];
                Parameter mansc = (Parameter)Parameters["MANSC"];
                param1.IsCellEnabled = true;
                #region setting profile parameters values
                pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                pPcat.CellValue = "Historic";
                pPcat.XmlInnerText = "1";
                pDayEntry.XmlInnerText = pDayEntry.CellValue = "0";
                hdBufferStorage.XmlInnerText = hdBufferStorage.CellValue = "30";
                enselect.CellValue = "Yes";
                enselect.XmlInnerText = "1";
                spo.XmlInnerText = spo.CellValue = "0.0.0.0.0.0";
                ptype.CellValue = "NA";
                ptype.XmlInnerText = "0";
                #endregion
                // The read interval stays editable unless the GPC display text, as it stood before
                // any clearing below, names an output type.
                pReadInterval.IsCellEnabled = (!param1.CellValue.Contains("Output"));
                #region if the process is not LOAD or USER_MODIFY, you have do a clear operation.

                // Outside LOAD and MODIFY, a new IC invalidates the old choices, so GPC and ID are
                // emptied. For example, in INSERT, picking IC "3" leaves ID empty; getDataType
                // then finds no match for an empty ID, so the GPC list stays empty until an ID is
                // chosen.
                if (mode != UpdateType.LOAD && mode!=UpdateType.MODIFY)
                {
                    param1.DisplayList.Clear();
                    param2.XmlInnerText = param2.CellValue = param1.XmlInnerText = param1.CellValue = string.Empty;
                }

                #endregion
                #region after clearing gpc & ID, get the updated gpc attributes & control
                param2.DisplayList.Clear();
                ArrayList newList = getIDMethod(newXmlValue);
                foreach (ComboBoxRange item in newList)
                    param2.DisplayList.Add(item);
                #endregion
                #region now if the process is LOAD, set the gpc & ID display values & settings according to the xml values
                // LOAD only restores display text from the stored values and sets the profile
                // enable states. APSC and MANSC keep their loaded state.
                if (mode == UpdateType.LOAD)
                {
                    param2.CellValue = param2.GetDisplayValue(param2.XmlInnerText);
                    param1.CellValue = param1.GetDisplayValue(param1.XmlInnerText);
                    // Profile settings apply only to IC 7 with ID 2. Context 1 unlocks all six,
                    // including ENSELACC and SPO; other contexts unlock four and leave ENSELACC
                    // and SPO locked.
                    if (param2.XmlInnerText == "2") {
                        pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                        if (newXmlValue == "7" && ((DLMSMasterStation)parentStation).GetApplicationContextValue() == 1) {
                            pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = true;
                        }
                        else if (newXmlValue == "7")
                        {
                            pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = hdBufferStorage.IsCellEnabled =  ptype.IsCellEnabled  = true;
                        }
                    }
                    else {
                        pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                    }
                }
                #endregion
                #region if process is MODIFY or INSERT
                if (!(mode == UpdateType.LOAD))
                {
                    param2.CellValue = param2.GetDisplayValue(param2.XmlInnerText);
                    param1.DisplayList.Clear();
                    // GPC choices depend on both the new IC and the current ID. For example, IC
                    // "3" with ID "4" offers Digital Output and Analog Output only.
                    ArrayList DataTypeList = getDataType(newXmlValue, param2.XmlInnerText);
                    foreach (ComboBoxRange item in DataTypeList)
                        param1.DisplayList.Add(item);
                    param1.CellValue = param1.GetDisplayValue(param1.XmlInnerText);

                    #region API & MSM enable/Disable.
                    // APSC rule: never for IC 1 or 8. For IC 3, 4, 5 or 7 it is allowed only with
                    // GPC 3 and ID 2, or with GPC 7 on IC 7. GPC is tested with Contains, which
                    // acts as equality for single-digit values. So IC 3 with ID 2 and GPC 3
                    // enables APSC, and so does IC 7 with GPC 7. Other IC values leave APSC as it
                    // was.
                    if (newXmlValue == "1" || newXmlValue == "8") {
                        appsc.IsCellEnabled = false;
                        appsc.CellValue = "No";
                        appsc.XmlInnerText = "0";
                    }
                    else if (newXmlValue == "3" || newXmlValue == "4" || newXmlValue == "5" || newXmlValue == "7") {
                        if ((param1.XmlInnerText.Contains("3") && param2.XmlInnerText == "2") || ((param1.XmlInnerText.Contains("7") && newXmlValue == "7"))) 
                            appsc.IsCellEnabled = true;
                        else {
                            appsc.IsCellEnabled = false;
                            appsc.CellValue = "No";
                            appsc.XmlInnerText = "0";
                        }
                    }
                    // MANSC rule: locked at "1" for IC 7 or 8. For IC 1, 3, 4 or 5 it is editable
                    // only with GPC 3 and ID 2. So IC 7 with GPC 7 enables APSC but keeps MANSC
                    // fixed at 1.
                    if (newXmlValue == "7" || newXmlValue == "8") {
                        mansc.IsCellEnabled = false;
                        mansc.XmlInnerText = mansc.CellValue = "1";
                    }
                    else if (newXmlValue == "3" || newXmlValue == "4" || newXmlValue == "5" || newXmlValue == "1") {
                        if (param1.XmlInnerText.Contains("3") && param2.XmlInnerText == "2")
                            mansc.IsCellEnabled = true;
                        else {
                            mansc.IsCellEnabled = false;
                            mansc.XmlInnerText = mansc.CellValue = "1";
                        }
                    }
                    #endregion
                    if (param2.XmlInnerText == "2")
                    {
                        pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                        if (newXmlValue == "7" && ((DLMSMasterStation)parentStation).GetApplicationContextValue() == 1) {
                            pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = true;
                        }
                        else if (newXmlValue == "7") {
                            pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = hdBufferStorage.IsCellEnabled =  ptype.IsCellEnabled = true;
                        }
                    }
                    else
                    {
                        pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                    }
                }
                #endregion
                // The same fixed set of dependents is returned even when some did not change, so
                // the caller redraws all of them.
                changedParamList.Add(param1);
                changedParamList.Add(param2);
                changedParamList.Add(pPcat);
                changedParamList.Add(pDayEntry);
                changedParamList.Add(enselect);
                changedParamList.Add(hdBufferStorage);
                changedParamList.Add(pReadInterval);
                changedParamList.Add(spo);
                changedParamList.Add(ptype);
                changedParamList.Add(appsc);
                changedParamList.Add(mansc);
            }
            #endregion
            // A GPC edit adjusts the deadband, events and read interval to the new data type and
            // re-applies the APSC and MANSC rules. For profile rows it also unlocks or locks the
            // logic settings according to the basic type.
            if (param.Key == "GPC")
            {
                Parameter param1 = (Parameter)Parameters["IC"];
                Parameter param2 = (Parameter)Parameters["ID"];
                Parameter pReadInterval = (Parameter)Parameters["READINTERVAL"];
                Parameter pEvents = (Parameter)Parameters["EVENTS"];
                Parameter pDband = (Parameter)Parameters["DBAND"];
                Parameter appsc = (Parameter)Parameters["APSC"];
                Parameter mansc = (Parameter)Parameters["MANSC"];
                // An empty choice list, for example after IC changed in INSERT mode, is rebuilt
                // from the stored IC and ID, and the display text is refreshed from it.
                if (param.DisplayList.Count == 0)
                {
                    ArrayList newList;
                    newList = getDataType(param1.XmlInnerText, param2.XmlInnerText);
                    foreach (ComboBoxRange item in newList)
                        param.DisplayList.Add(item);
                    param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                }

                // Deadband applies only to GPC 3, which getDataType labels Analog Input; for every
                // other type it is locked and forced to "0".
                pDband.IsCellEnabled = param.XmlInnerText.Contains("3");
                if (!pDband.IsCellEnabled)
                    pDband.CellValue = pDband.XmlInnerText = "0";
                // Events are locked and set to "Disable" for GPC 2, 4 and 6, the output types in
                // getDataType's numbering.
                pEvents.IsCellEnabled = !(param.XmlInnerText.Contains("2") ||param.XmlInnerText.Contains("4") || param.XmlInnerText.Contains("6"));
                if (!pEvents.IsCellEnabled)
                {
                    pEvents.CellValue = "Disable";
                    pEvents.XmlInnerText = "0";
                }



                // GPC 2 and 4 lock the read interval; GPC 6, and any value without 2 or 4, leaves
                // it editable.
                if (param.XmlInnerText.Contains("2") || param.XmlInnerText.Contains("4") || param.XmlInnerText.Contains("6"))
                {
                    if (param.XmlInnerText.Contains("6"))
                    {
                        pReadInterval.IsCellEnabled = true;
                    }
                    else
                        pReadInterval.IsCellEnabled = false;
                }
                else
                {
                    pReadInterval.IsCellEnabled = true;
                }
                // An editable read interval goes back to "0:1:0:0" only when the GPC display text
                // really changed outside LOAD, so picking the same type again keeps a custom
                // interval. A locked interval becomes "0:0:0:0".
                if (pReadInterval.IsCellEnabled)
                {
                    if (mode != UpdateType.LOAD && oldCellValue != param.CellValue)
                        pReadInterval.XmlInnerText = pReadInterval.CellValue = "0:1:0:0";
                }
                else
                    pReadInterval.XmlInnerText = pReadInterval.CellValue = "0:0:0:0";

                if(mode != UpdateType.LOAD && mode!=UpdateType.MODIFY)
                    param.CellValue = param.GetDisplayValue(param.XmlInnerText);
                #region API & MSM enable/Disable.
                // The same APSC and MANSC rules as in the IC branch, here driven by the stored IC
                // and the new GPC.
                if (param1.XmlInnerText == "1" || param1.XmlInnerText == "8") {
                    appsc.IsCellEnabled = false;
                    appsc.CellValue = "No";
                    appsc.XmlInnerText = "0";
                }
                else if (param1.XmlInnerText == "3" || param1.XmlInnerText == "4" || param1.XmlInnerText == "5" || param1.XmlInnerText == "7") {
                    if ((param.XmlInnerText.Contains("3") && param2.XmlInnerText == "2") || (param.XmlInnerText.Contains("7") && param1.XmlInnerText == "7"))
                        appsc.IsCellEnabled = true;
                    else {
                        appsc.IsCellEnabled = false;
                        appsc.CellValue = "No";
                        appsc.XmlInnerText = "0";
                    }
                }
                if (param1.XmlInnerText == "7" || param1.XmlInnerText == "8") {
                    mansc.IsCellEnabled = false;
                    mansc.XmlInnerText = mansc.CellValue = "1";
                }
                else if (param1.XmlInnerText == "3" || param1.XmlInnerText == "4" || param1.XmlInnerText == "5" || param1.XmlInnerText == "1") {
                    if (param.XmlInnerText.Contains("3") && param2.XmlInnerText == "2")
                        mansc.IsCellEnabled = true;
                    else {
                        mansc.IsCellEnabled = false;
                        mansc.XmlInnerText = mansc.CellValue = "1";
                    }
                }
                #endregion
                // Profile rows only: the basic type derived from IC and the new GPC decides
                // whether LOGICEN may be enabled. Digital and analog input and output types fetch
                // their logic values through getLogicParameterValues. Any other type locks LOGICEN
                // at "Disable" and passes "0" through modifyLogicParameters.
                if (IsProfileRow ) {
                    BasicTypes basicType = DLMSMasterRowDataType.GetBasicType(param1.XmlInnerText, newXmlValue);
                    Parameter logicEnable = (Parameter)Parameters["LOGICEN"];
                    switch (basicType) {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            logicEnable.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                            break;
                        default:
                            logicEnable.IsCellEnabled = false;
                            logicEnable.CellValue = "Disable";
                            logicEnable.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(logicEnable, "0", this, mode));
                            break;
                    }
                    changedParamList.Add(logicEnable);
                    Parameter param3 = (Parameter)Parameters["NAME"];
                    // NAME may be missing, hence the null check. INSERT fills an empty name with
                    // generateDefLogicName; then, outside LOAD and MODIFY, any non-empty name is
                    // passed through updateLogicName.
                    if (param3 != null)
                    {
                        param3.IsCellEnabled = true;
                        if (mode == UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(param3.XmlInnerText))
                                param3.CellValue = param3.XmlInnerText = generateDefLogicName(parentStation);
                        }
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(param3.XmlInnerText))
                            param3.CellValue = param3.XmlInnerText = updateLogicName(param3.XmlInnerText, 1, 1, parentStation);
                        changedParamList.Add(param3);
                    }
                }
                changedParamList.Add(pReadInterval);
                changedParamList.Add(pEvents);
                changedParamList.Add(pDband);
                changedParamList.Add(appsc);
                changedParamList.Add(mansc);
            }
            #region if key param ID order changed.change other parameters accordingly
            // An ID edit locks the profile settings, rebuilds the GPC choices for the stored IC
            // and the new ID, and works out the profile, APSC and MANSC states again. Outside LOAD
            // and MODIFY, GPC is cleared first.
            if (param.Key == "ID")
            {
                Parameter param1 = (Parameter)Parameters["IC"];
                Parameter param2 = (Parameter)Parameters["GPC"];
                Parameter pDayEntry = (Parameter)Parameters["DAYENTRY"];
                Parameter pPcat = (Parameter)Parameters["PCAT"];
                Parameter enselect = (Parameter)Parameters["ENSELACC"];
                Parameter hdBufferStorage = (Parameter)Parameters["HDBUF"];
                Parameter ptype = (Parameter)Parameters["PTYPE"];
                Parameter spo = (Parameter)Parameters["SPO"];
                Parameter appsc = (Parameter)Parameters["APSC"];
                Parameter mansc = (Parameter)Parameters["MANSC"];
                pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                #region if process is not load or user modify, do a clear operation & suitable gpc attributes & control
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    param2.XmlInnerText = param2.CellValue = string.Empty;
                }
                // The GPC list is rebuilt in every mode. In LOAD and MODIFY the kept GPC value is
                // then shown again using the new list.
                param2.DisplayList.Clear();
                ArrayList newList;
                newList = getDataType(param1.XmlInnerText, newXmlValue);
                foreach (ComboBoxRange item in newList)
                    param2.DisplayList.Add(item);
                if (mode == UpdateType.MODIFY || mode == UpdateType.LOAD)
                    param2.CellValue = param2.GetDisplayValue(param2.XmlInnerText);
                #endregion
                #region setting parameters indvidually
                // Only ID 2 can unlock the profile, APSC or MANSC settings. Outside LOAD and
                // MODIFY, GPC has just been cleared, so APSC always ends locked here, and MANSC
                // too for IC 1, 3, 4 or 5. The GPC branch unlocks them again once a qualifying GPC
                // is chosen.
                if (newXmlValue == "2")
                {
                    pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                    if (param1.XmlInnerText == "7" && ((DLMSMasterStation)parentStation).GetApplicationContextValue() == 1) {
                        pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = true;
                    }
                    else if (param1.XmlInnerText == "7")
                        pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = true;
                    #region MANSC CONTROL
                    if (param1.XmlInnerText == "3" || param1.XmlInnerText == "4" || param1.XmlInnerText == "5" || param1.XmlInnerText == "1")
                    {
                        if (param2.XmlInnerText == "3" && newXmlValue == "2")
                            mansc.IsCellEnabled = true;
                        else
                        {
                            mansc.IsCellEnabled = false;
                            mansc.XmlInnerText = mansc.CellValue = "1";
                        }
                    }
                    #endregion
                    #region APPSC CONTROL
                    if (param1.XmlInnerText == "3" || param1.XmlInnerText == "4" || param1.XmlInnerText == "5" || param1.XmlInnerText == "7")
                    {
                        if ((param2.XmlInnerText == "3" && newXmlValue == "2") || (param2.XmlInnerText == "7" && param1.XmlInnerText == "7"))
                            appsc.IsCellEnabled = true;
                        else
                        {
                            appsc.IsCellEnabled = false;
                            appsc.CellValue = "No";
                            appsc.XmlInnerText = "0";
                        }
                    }
                    else
                    {
                        appsc.IsCellEnabled = false;
                        appsc.CellValue = "No";
                        appsc.XmlInnerText = "0";
                    }
                    #endregion
                }
                else
                {
                    // Any other ID resets MANSC to "1" and APSC to "No", and locks both along with
                    // the profile settings.
                    mansc.XmlInnerText = mansc.CellValue = "1";
                    appsc.CellValue = "No";
                    appsc.XmlInnerText = "0";
                    pPcat.IsCellEnabled = pDayEntry.IsCellEnabled = enselect.IsCellEnabled = hdBufferStorage.IsCellEnabled = ptype.IsCellEnabled = spo.IsCellEnabled = false;
                    mansc.IsCellEnabled = appsc.IsCellEnabled = false;
                }
                #endregion
                changedParamList.Add(param2);
                changedParamList.Add(pPcat);
                changedParamList.Add(pDayEntry);
                changedParamList.Add(enselect);
                changedParamList.Add(hdBufferStorage);
                changedParamList.Add(ptype);
                changedParamList.Add(spo);
                changedParamList.Add(mansc);
                changedParamList.Add(appsc);
            }
            #endregion
            #region if the pcat changed
            // Historic ("1") unlocks day entries and buffer storage, and unlocks selective access
            // only for IC 7 in context 1. Instantaneous locks all three and restores "0", "30" and
            // "Yes".
            if (param.Key == "PCAT")
            {
                Parameter param1 = (Parameter)Parameters["ENSELACC"];
                Parameter param2 = (Parameter)Parameters["DAYENTRY"];
                Parameter param3 = (Parameter)Parameters["HDBUF"];
                Parameter param4 = (Parameter)Parameters["IC"];
                if (newXmlValue == "1")
                { 
                    param3.IsCellEnabled = true;
                    param2.IsCellEnabled = true;
                    if (param4.XmlInnerText =="7" && ((DLMSMasterStation)parentStation).GetApplicationContextValue() == 1)
                        param1.IsCellEnabled = true;
                }
                else
                {
                    param1.IsCellEnabled = false;
                    param3.IsCellEnabled = false;
                    param2.IsCellEnabled = false;
                    param2.XmlInnerText = param2.CellValue = "0";
                    param3.XmlInnerText = param3.CellValue = "30";
                    param1.CellValue = "Yes";
                    param1.XmlInnerText = "1";
                }
                changedParamList.Add(param3);
                changedParamList.Add(param2);
                changedParamList.Add(param1);
            }
            #endregion

            #region if the ptype changed
            // PTYPE "2" is the value modifySPObisRow writes as "Scaler Profile"; it locks APSC at
            // "No" and MANSC at "1". Values from this parameter's own list ("0", "1") change
            // nothing, but both parameters are still reported.
            if (param.Key == "PTYPE") {
                Parameter mansc = (Parameter)Parameters["MANSC"];
                Parameter appsc = (Parameter)Parameters["APSC"];
                if (newXmlValue == "2") {
                    appsc.IsCellEnabled = mansc.IsCellEnabled = false;
                    appsc.CellValue = "No";
                    appsc.XmlInnerText = "0";
                    mansc.XmlInnerText = mansc.CellValue = "1";
                }
                changedParamList.Add(appsc);
                changedParamList.Add(mansc);
            }
            #endregion
            #endregion
            return true;
        }

        /// <summary>
        /// Packs the row's identity into the hidden REF parameters just before saving. Diagnostic
        /// rows get fixed REF1 and REF2 values chosen by their Comments text. Other rows pack OBIS
        /// or Base, the service type and ID into REF1 and REF2 as unsigned numbers, and IC and GPC
        /// into REF4. REF3 is not written here.
        /// </summary>
        private void fillKeyParameters()
        {
            //fill the key parameters of a particular row
            Parameter param1 = (Parameter)Parameters["ID"];
            Parameter param2 = (Parameter)Parameters["REF1"];
            Parameter param3 = (Parameter)Parameters["REF2"];
            Parameter param5 = (Parameter)Parameters["REF4"];
            Parameter ic = (Parameter)Parameters["IC"];
            Parameter gpc = (Parameter)Parameters["GPC"];
            Parameter comments = (Parameter)Parameters["Comments"];
            UInt32 mRef1;
            UInt32 mRef2;
            UInt32 mRef3;
            UInt32 mRef4;
            mRef1 = 0;
            mRef3 = mRef2 = 0;
            // If Comments no longer matches either preset text, neither branch runs, and REF1 and
            // REF2 keep whatever they held before.
            if (IsDiagPoint)
            {
                if (comments.XmlInnerText == "Diagnostic Point Event")
                {
                    param2.XmlInnerText = param3.XmlInnerText = "65535";
                }
                else if (comments.XmlInnerText == "Event Profile")
                {
                    param2.XmlInnerText = param3.XmlInnerText = "65534";
                }
            }
            else
            {
                if (APPCNTXT == 1) {
                    Parameter param0 = (Parameter)Parameters["OBIS"];
                    string[] tempParam0 = param0.XmlInnerText.Split('.');
                    string temp20 = ic.XmlInnerText;
                    string temp21 = gpc.XmlInnerText;
                    // An OBIS that does not have exactly six groups skips all packing, leaving
                    // REF1, REF2 and REF4 unchanged.
                    if (tempParam0.Length == 6) {
                        // REF1 takes the first four OBIS groups, one byte each, most significant
                        // first. For example, "1.0.1.8.0.255" gives ((1·256+0)·256+1)·256+8 =
                        // 16777480. Each group has to stay within 0-255, or it overlaps the bits
                        // of the next group.
                        for (int i = 0; i < 4; i++) {
                            mRef4 = Convert.ToUInt32(tempParam0[i]);
                            mRef1 <<= 8;
                            mRef1 |= mRef4;
                        }
                        param2.XmlInnerText = mRef1.ToString();
                        // REF2 is built as service type, group 5, group 6 and ID, one byte each.
                        // Continuing the example with service "01" and ID 2, the value runs 1,
                        // 256, 65791 and ends at 16842498. getServiceType must return digits here,
                        // because Convert.ToUInt32 throws on non-numeric text.
                        mRef4 = Convert.ToUInt32(getServiceType());
                        mRef2 <<= 8;
                        mRef2 |= mRef4;
                        for (int i = 4; i < 6; i++) {
                            mRef4 = Convert.ToUInt32(tempParam0[i]);
                            mRef2 <<= 8;
                            mRef2 |= mRef4;
                        }
                        mRef4 = Convert.ToUInt32(param1.XmlInnerText);
                        mRef2 <<= 8;
                        mRef2 |= mRef4;
                        param3.XmlInnerText = mRef2.ToString();
                        // REF4 holds GPC·256 + IC as decimal text: each is written as hex, padded
                        // to two digits, joined GPC first and parsed back. For example, IC 3 and
                        // GPC 3 give "0303" = 771, padded to "0771" and stored as "00000771". IC
                        // 70 and GPC 2 give "0246" = 582 and "00000582".
                        string temp26 = Convert.ToInt32(temp20).ToString("X");
                        string temp27 = Convert.ToInt32(temp21).ToString("X");
                        if (temp26.Length == 1) {
                            temp26 = "0" + temp26;
                        }
                        if (temp27.Length == 1) {
                            temp27 = "0" + temp27;
                        }
                        string temp28 = temp27 + temp26;
                        int val = int.Parse(temp28, System.Globalization.NumberStyles.HexNumber);
                        string cellValue = val.ToString();
                        // Only values below 1000 get one leading zero, which makes four digits
                        // after "0000" for values from 100 to 9999.
                        if (val < 1000) {
                            cellValue = "0" + cellValue;
                        }
                        param5.XmlInnerText = "0000" + cellValue;
                    }
                }
                else if (APPCNTXT == 2) {
                    Parameter param0 = (Parameter)Parameters["Base"];
                    string temp20 = ic.XmlInnerText;
                    string temp21 = gpc.XmlInnerText;
                    // In context 2, REF1 is "0" and REF2 packs service type (8 bits), Base (16
                    // bits) and ID (8 bits). For example, service 1, Base 300 and ID 2 run 1,
                    // 65836 and end at 16854018. The grid's 0-65535 Base range keeps Base out of
                    // the service byte.
                    param2.XmlInnerText = "0";
                    mRef4 = Convert.ToUInt32(getServiceType());
                    mRef2 <<= 8;
                    mRef2 |= mRef4;
                    mRef4 = Convert.ToUInt32(param0.XmlInnerText);
                    mRef2 <<= 16;
                    mRef2 |= mRef4;
                    mRef4 = Convert.ToUInt32(param1.XmlInnerText);
                    mRef2 <<= 8;
                    mRef2 |= mRef4;
                    param3.XmlInnerText = mRef2.ToString();
                    string temp26 = Convert.ToInt32(temp20).ToString("X");
                    string temp27 = Convert.ToInt32(temp21).ToString("X");
                    if (temp26.Length == 1) {
                        temp26 = "0" + temp26;
                    }
                    if (temp27.Length == 1) {
                        temp27 = "0" + temp27;
                    }
                    string temp28 = temp27 + temp26;
                    int val = int.Parse(temp28, System.Globalization.NumberStyles.HexNumber);
                    string cellValue = val.ToString();
                    if (val < 1000) {
                        cellValue = "0" + cellValue;
                    }
                    param5.XmlInnerText = "0000" + cellValue;
                }
            }
        }

        /// <summary>
        /// Derives a two-digit service code from the ID display text. An attribute whose GPC type
        /// names an input gives "01", one whose type names an output gives "02", and any method
        /// gives "03"; for example, "Reset(Method-1)" gives "03". Text with neither word, or an
        /// attribute whose type names neither Input nor Output, yields an empty string.
        /// </summary>
        private string getServiceType()
        {
            string serviceType = string.Empty;
            Parameter gpc = (Parameter)Parameters["GPC"];
            Parameter idParam = (Parameter)Parameters["ID"];
            if (idParam.GetDisplayValue(idParam.XmlInnerText).Contains("Attribute"))
            {
                string type = DLMSMasterRowDataType.getType(gpc.XmlInnerText);
                if (type.ToString().Contains("Input"))
                {
                    serviceType = "01";
                }
                else if (type.ToString().Contains("Output"))
                {
                    serviceType = "02";
                }
            }
            else if (idParam.GetDisplayValue(idParam.XmlInnerText).Contains("Method"))
            {
                serviceType = "03";
            }
            return serviceType;
        }

        /// <summary>
        /// Returns the data type choices, as display text and stored GPC number, allowed for an
        /// interface class and attribute/method index. An IC or ID without a rule gives an empty
        /// list. One numbering is used throughout: 1 Digital Input, 2 Digital Output, 3 Analog
        /// Input, 4 Analog Output, 5 String Input, 6 String Output, 7 Composite Input, 8 Composite
        /// Output. The Contains checks in ModifyParameter rely on this numbering.
        /// </summary>
        private ArrayList getDataType(string IC,string ID)
        {
            ArrayList list = new ArrayList();
            #region DATA
            if (IC == "1")
            {
                if (ID.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
            }
            #endregion

            #region REGISTER
            else if (IC == "3")
            {
                if (ID.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("3"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                }
                if (ID.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region EXTENDED REGISTER
            else if (IC == "4")
            {
                if (ID.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("3"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                }
                if (ID.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("5"))
                {
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("6"))
                {
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region DEMAND REGISTER
            else if (IC == "5")
            {
                if (ID.Equals("2") || ID.Equals("3"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                }
                if (ID.Equals("5"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("6") || ID.Equals("7"))
                {
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("8") || ID.Equals("9"))
                {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
                if (ID.Equals("10") || ID.Equals("11"))
                {
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region PROFILE
            else if (IC == "7")
            {
                // For the profile class, IDs 2, 3 and 6 are composite only, so a buffer read (ID
                // 2) always gets GPC 7, the value the IC 7 branch of the APSC rule looks for.
                if (ID.Equals("2") || ID.Equals("3") || ID.Equals("6"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                }
                if (ID.Equals("4") || ID.Equals("5") || ID.Equals("7") || ID.Equals("8"))
                {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
                if (ID.Equals("9") || ID.Equals("10"))
                {
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region CLOCK
            else if (IC == "8")
            {
                // For the clock class, the choices are narrow for some IDs; for example, ID 8
                // offers only Digital Output and ID 9 only Analog Input.
                if (ID.Equals("2") || ID.Equals("5") || ID.Equals("6"))
                {
                    list.Add(new ComboBoxRange("String Input", "5"));
                    list.Add(new ComboBoxRange("String Output", "6"));
                }
                if (ID.Equals("3") || ID.Equals("4") || ID.Equals("7"))
                {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
                if (ID.Equals("8"))
                {
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                }
                if (ID.Equals("9"))
                {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                }
                if (ID.Equals("10") || ID.Equals("11") || ID.Equals("12") || ID.Equals("13") || ID.Equals("15") || ID.Equals("14"))
                {
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region SCRIPT TABLE
            // From here on the checks are separate ifs rather than else-if. The effect is the
            // same, because IC matches at most one class number.
            if (IC == "9")
            {
                if (ID.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                    list.Add(new ComboBoxRange("Composite Output", "8"));
                }
                if (ID.Equals("3"))
                {
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region SAP ASSIGNMENT
            if (IC == "15") {
                if (ID.Equals("3") || ID.Equals("4") || ID.Equals("5") || ID.Equals("6")) {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                }
                if (ID.Equals("7")) {
                    list.Add(new ComboBoxRange("String Input", "5"));
                    list.Add(new ComboBoxRange("String Output", "6"));
                }
                if (ID.Equals("8")) {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
                if (ID.Equals("9")|| ID.Equals("10")) {
                    list.Add(new ComboBoxRange("String Output", "6"));
                }
            }
            #endregion

            #region Association LN
            if (IC == "17")
            {
                if (ID.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                }
            }
            #endregion

            #region ACTIVITY CALENDAR
            if (IC == "20")
            {
                if (ID.Equals("2") || ID.Equals("6"))
                {
                    list.Add(new ComboBoxRange("String Input", "5"));
                }
                if (ID.Equals("3") || ID.Equals("4") || ID.Equals("5") || ID.Equals("7") || ID.Equals("8") || ID.Equals("9"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                    list.Add(new ComboBoxRange("Composite Output", "8"));
                }
                if (ID.Equals("10"))
                {
                    list.Add(new ComboBoxRange("String Input", "5"));
                    list.Add(new ComboBoxRange("String Output", "6"));
                }
                if (ID.Equals("11"))
                {
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion

            #region UTILITIY TABLE
            if (IC == "21")
            {
                if (ID.Equals("2") || ID.Equals("3") || ID.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                    list.Add(new ComboBoxRange("Composite Output", "8"));
                }
            }
            #endregion
            #region register Activation
            if (IC == "22")
            {
                if (ID.Equals("2") || ID.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Composite Input", "7"));
                    list.Add(new ComboBoxRange("Composite Output", "8"));
                }
                if (ID.Equals("3"))
                {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion
            #region digital control
            if (IC == "70")
            {
                if (ID.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Digital Input", "1"));
                    list.Add(new ComboBoxRange("Digital Output", "2"));
                }
                if (ID.Equals("3") || ID.Equals("4") || ID.Equals("5") || ID.Equals("6"))
                {
                    list.Add(new ComboBoxRange("Analog Input", "3"));
                    list.Add(new ComboBoxRange("Analog Output", "4"));
                }
            }
            #endregion
            return list;
        }

        /// <summary>
        /// Reverse lookup: the attribute/method choices for an IC given a chosen GPC. For example,
        /// IC 5 with GPC 4 lists current and last average, period, number of periods, reset and
        /// next period, while GPC 3 lists the first four plus status. ICs other than 1, 3, 4, 5, 7
        /// and 8 give an empty list.
        /// </summary>
        private ArrayList getAttributeMethod(string IC,string GPC)
        {
            ArrayList list = new ArrayList();
            #region DATA
            if (IC == "1")
            {
                list.Add(new ComboBoxRange("Value(Attribute-2)", "2"));
            }
            #endregion

            #region REGISTER
            else if (IC == "3")
            {
                list.Add(new ComboBoxRange("Value(Attribute-2)", "2"));
                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Reset(Method-1)", "4"));
                }
            }
            #endregion

            #region EXTENDED REGISTER
            else if (IC == "4")
            {
                list.Add(new ComboBoxRange("Value(Attribute-2)", "2"));
                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Reset(Method-1)", "6"));
                }
                else
                {
                    list.Add(new ComboBoxRange("Status(Attribute-4)", "4"));
                }
            }
            #endregion

            #region DEMAND REGISTER
            else if (IC == "5")
            {
                list.Add(new ComboBoxRange("Current average value(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Last average value(Attribute-3)", "3"));
                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Period(Attribute-8)", "8"));
                    list.Add(new ComboBoxRange("Number of periods(Attribute-9)", "9"));
                }
                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Reset(Method-1)", "10"));
                    list.Add(new ComboBoxRange("Next period(Method-2)", "11"));
                }
                else
                {
                    list.Add(new ComboBoxRange("Status(Attribute-5)", "5"));
                }
            }
            #endregion

            #region PROFILE
            else if (IC == "7")
            {
                // A string type (GPC 5) leaves out Buffer. GPC 4 matches both blocks below, so IC
                // 7 with GPC 4 lists Buffer, Reset, Capture and the four attribute entries.
                if(!GPC.Equals("5"))
                    list.Add(new ComboBoxRange("Buffer (Attribute-2)","2"));
                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Reset(Method-1)", "9"));
                    list.Add(new ComboBoxRange("Capture(Method-2)", "10"));
                }
                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Capture Period(Attribute-4)", "4"));
                    list.Add(new ComboBoxRange("Sort Method(Attribute-5)", "5"));
                    list.Add(new ComboBoxRange("Enteries in Use(Attribute-7", "7"));
                    list.Add(new ComboBoxRange("Profile Entries(Attribute-8)", "8"));
                }
            }
            #endregion

            #region CLOCK
            else if (IC == "8")
            {
                if (GPC.Equals("5"))
                {
                    list.Add(new ComboBoxRange("Time(Attribute-2)", "2"));
                    list.Add(new ComboBoxRange("Day Light Begin(Attribute-5)", "5"));
                    list.Add(new ComboBoxRange("Day Light End(Attribute-6)", "6"));
                }
                if (GPC.Equals("3") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Time zone(Attribute-3)", "3"));
                    list.Add(new ComboBoxRange("Status(Attribute-4)", "4"));
                    list.Add(new ComboBoxRange("Day Light Deviation(Attribute-7)", "7"));
                }
                if (GPC.Equals("3"))
                {
                    list.Add(new ComboBoxRange("Clock Base(Attribute-9)", "9"));
                }
                if (GPC.Equals("1") || GPC.Equals("2"))
                {
                    list.Add(new ComboBoxRange("Day Light Enabled(Attribute-8)", "8"));
                }
                if (GPC.Equals("2") || GPC.Equals("4"))
                {
                    list.Add(new ComboBoxRange("Adjust to quarter(Method-1)", "10"));
                    list.Add(new ComboBoxRange("Adjust to measuring period(Method-2)", "11"));
                    list.Add(new ComboBoxRange("Adjust to minute(Method-3)", "12"));
                    list.Add(new ComboBoxRange("Adjust to present time(Method-4)", "13"));
                    list.Add(new ComboBoxRange("Preset adjusting time(Method-5)", "14"));
                    list.Add(new ComboBoxRange("Shift time(Method-6)", "15"));
                }
            }
            #endregion
            return list;
        }

        /// <summary>
        /// Returns every attribute/method choice for an IC, regardless of GPC, with the stored ID
        /// numbers that getDataType expects. For example, IC 4 gives Value 2, Status 4, CaptureTime
        /// 5 and Reset 6. Method entries carry numbers above the attributes of their class, so
        /// Reset is stored as 4 for IC 3 but 6 for IC 4. An unknown IC gives an empty list.
        /// </summary>
        private ArrayList getIDMethod(string IC)
        {
            ArrayList list = new ArrayList();
            // IC 3 and IC 4 each match two of these blocks, so their lists combine Value with the
            // entries specific to their class.
            if (IC.Equals("1") || IC.Equals("3") || IC.Equals("4"))
            {
                list.Add(new ComboBoxRange("Value(Attribute-2)", "2"));
            }
            if (IC.Equals("3"))
            {
                list.Add(new ComboBoxRange("Reset(Method-1)", "4"));
            }
            if (IC.Equals("4"))
            {
                list.Add(new ComboBoxRange("Status(Attribute-4)", "4"));
                list.Add(new ComboBoxRange("CaptureTime(Attribute-5)", "5"));
                list.Add(new ComboBoxRange("Reset(Method-1)", "6"));
            }
            if (IC.Equals("5"))
            {
                list.Add(new ComboBoxRange("Current average value(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Last average value(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Status(Attribute-5)", "5"));
                list.Add(new ComboBoxRange("CaptureTime(Attribute-6)", "6"));
                list.Add(new ComboBoxRange("Period(Attribute-8)", "8"));
                list.Add(new ComboBoxRange("Number of periods(Attribute-9)", "9"));
                list.Add(new ComboBoxRange("Reset(Method-1)", "10"));
                list.Add(new ComboBoxRange("Next period(Method-2)", "11"));
            }
            if (IC.Equals("7"))
            {
                list.Add(new ComboBoxRange("Buffer(Attribute-2)", "2"));
            }
            if (IC.Equals("8")) {
                list.Add(new ComboBoxRange("Time(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Time zone(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Status(Attribute-4)", "4"));
                list.Add(new ComboBoxRange("Day Light Deviation(Attribute-7)", "7"));
                list.Add(new ComboBoxRange("Day Light Enabled(Attribute-8)", "8"));
                list.Add(new ComboBoxRange("Clock Base(Attribute-9)", "9"));
                list.Add(new ComboBoxRange("Adjust to quarter(Method-1)", "10"));
                list.Add(new ComboBoxRange("Adjust to measuring period(Method-2)", "11"));
                list.Add(new ComboBoxRange("Adjust to minute(Method-3)", "12"));
                list.Add(new ComboBoxRange("Adjust to present time(Method-4)", "13"));
                list.Add(new ComboBoxRange("Preset adjusting time(Method-5)", "14"));
                list.Add(new ComboBoxRange("Shift time(Method-6)", "15"));
            }
            if (IC.Equals("9"))
            {
                list.Add(new ComboBoxRange("Scripts(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Execute(Method-1)", "3"));
            }
            #region SAP ASSIGNMENT
            if (IC.Equals("15"))
            {
                list.Add(new ComboBoxRange("Associated Partners ID(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Appplication Context Name(Attribute-4)", "4"));
                list.Add(new ComboBoxRange("XDLMS Context Info(Attribute-5)", "5"));
                list.Add(new ComboBoxRange("Authentication Mechanism(Attribute-6)", "6"));
                list.Add(new ComboBoxRange("Secret(Attribute-7)", "7"));
                list.Add(new ComboBoxRange("Association Status(Attribute-8)", "8"));
                list.Add(new ComboBoxRange("Reply to HLS Authentication(Method-1)", "9"));
                list.Add(new ComboBoxRange("Change HLS Secret(Method-2)", "10"));
            }
            #endregion
            #region Association LN Object
            if (IC.Equals("17"))
            {
                list.Add(new ComboBoxRange("SAP Assignment List(Attribute-2)", "2"));
            }
            #endregion
            #region ACTIVITY CALENDAR
            if (IC.Equals("20"))
            {
                list.Add(new ComboBoxRange("Calender Name Active(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Season Profile Active(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Week Profile Active(Attribute-4)", "4"));
                list.Add(new ComboBoxRange("Day Profile Active(Attribute-5)", "5"));
                list.Add(new ComboBoxRange("Calender Name Passive(Attribute-6)", "6"));
                list.Add(new ComboBoxRange("Season Profile Passive(Attribute-7)", "7"));
                list.Add(new ComboBoxRange("Week Profile Passive(Attribute-8)", "8"));
                list.Add(new ComboBoxRange("Day Profile Passive(Attribute-9)", "9"));
                list.Add(new ComboBoxRange("Activate Passive Calender Time(Attribute-10)", "10"));
                list.Add(new ComboBoxRange("Activate Passive Calender(Method-1)", "11"));
            }
            #endregion
            #region UTILITIY TABLE
            if (IC.Equals("21"))
            {
                list.Add(new ComboBoxRange("Thresholds(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Monitored Value(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Actions(Attribute-4)", "4"));
            }
            #endregion
            #region register activation
            if (IC.Equals("22"))
            {
                list.Add(new ComboBoxRange("Execute Script(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Type(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Execution Time(Attribute-4)", "4"));
            }
            #endregion
            #region digital control
            if (IC.Equals("70"))
            {
                list.Add(new ComboBoxRange("Output State(Attribute-2)", "2"));
                list.Add(new ComboBoxRange("Control State(Attribute-3)", "3"));
                list.Add(new ComboBoxRange("Control Mode(Attribute-4)", "4"));
                list.Add(new ComboBoxRange("Remote Disconnect(Method-1)", "5"));
                list.Add(new ComboBoxRange("Remote Reconnect(Method-2)", "6"));
            }
            #endregion
            return list;
        }

        /// <summary>
        /// Throws when a lower bound exceeds its upper bound. This covers the entry pair
        /// (ROWSEL1/2, compared as Int64), the value pair (COLSEL1/2, compared as Int32) and the
        /// time pair. The number pairs are checked only when both are enabled and non-empty; for
        /// example, 5 then 3 throws while 3 then 3 passes. The time pair is checked whenever both
        /// are enabled, using the display text.
        /// </summary>
        private void validateRanges(Row obj)
        {
            Parameter param1 = (Parameter)obj.Parameters["ROWSEL1"];
            Parameter param2 = (Parameter)obj.Parameters["ROWSEL2"];
            Parameter param3 = (Parameter)obj.Parameters["COLSEL1"];
            Parameter param4 = (Parameter)obj.Parameters["COLSEL2"];
            Parameter param5 = (Parameter)obj.Parameters["TIME1"];
            Parameter param6 = (Parameter)obj.Parameters["TIME2"];
            if (param1.IsCellEnabled && param2.IsCellEnabled && !param1.XmlInnerText.Equals(string.Empty) && !param2.XmlInnerText.Equals(string.Empty))
            {
                if (Convert.ToInt64(param1.XmlInnerText) > Convert.ToInt64(param2.XmlInnerText))
                {
                    throw new Exception(Resource.thevalueof + "'" + param1.HeaderText + "'" + Resource.shouldnotbegreaterthanthevalueof + "'" + Resource.thevalueof + param2.HeaderText + "'");
                }
            }
            if (param3.IsCellEnabled && param4.IsCellEnabled && !param3.XmlInnerText.Equals(string.Empty) && !param4.XmlInnerText.Equals(string.Empty))
            {
                if (Convert.ToInt32(param3.XmlInnerText) > Convert.ToInt32(param4.XmlInnerText))
                {
                    throw new Exception(Resource.thevalueof + "'" + param3.HeaderText + "'" + Resource.shouldnotbegreaterthanthevalueof + "'" + param4.HeaderText + "'");
                }
            }
            // An enabled time that is empty or badly formatted makes compareDates return false, so
            // it throws just like a reversed range.
            if (param5.IsCellEnabled && param6.IsCellEnabled)
            { 
                if(compareDates(param5.CellValue, param6.CellValue)==false)
                    throw new Exception(Resource.thevalueof + "'" + param5.HeaderText + "'" + Resource.shouldnotbegreaterthanthevalueof + "'" + param6.HeaderText + "'");
            }
        }

        /// <summary>
        /// Accepts exactly four colon-separated fields, DD:h:m:s, with days 0-45, hours 0-23, and
        /// minutes and seconds 0-59. For example, "0:1:0:0" passes, while "46:0:0:0" and "1:2:3"
        /// fail. Non-numeric text fails through the caught conversion exception.
        /// </summary>
        private bool validateREADINTERVAL(string value)
        {
            try
            {
                string[] split1 = value.Split(':');
                if (split1.Length != 4)//Attribute fmt(DD:h:m:s)
                {
                    return false;
                }
                if (Convert.ToInt16(split1[0]) < 0 || Convert.ToInt16(split1[0]) > 45)
                {
                    return false;
                }
                if (Convert.ToInt16(split1[1]) < 0 || Convert.ToInt16(split1[1]) > 23)
                {
                    return false;
                }
                if (Convert.ToInt16(split1[2]) < 0 || Convert.ToInt16(split1[2]) > 59)
                {
                    return false;
                }
                if (Convert.ToInt16(split1[3]) < 0 || Convert.ToInt16(split1[3]) > 59)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when toDate is the same as or later than fromDate, both given as
        /// day/month/year hour:minute:second. Each text is split at spaces, then on '/' and ':'. A
        /// missing part, a non-numeric field or an impossible date throws inside the try and yields
        /// false, the same answer as a reversed range.
        /// </summary>
        private bool compareDates(string fromDate,string toDate)
        {
            try {
                string v1 = fromDate.ToString();
                string[] tempStr10;
                string[] tempStr11;
                tempStr10 = v1.Split(' ');
                string v2 = tempStr10[0];
                tempStr11 = v2.Split('/');
                int d1, d2, m1, m2, y1, y2, h1, h2, min1, min2, s1, s2;
                d1 = Convert.ToInt32(tempStr11[0]); m1 = Convert.ToInt32(tempStr11[1]); y1 = Convert.ToInt32(tempStr11[2]);
                string v3 = tempStr10[1];
                tempStr11 = v3.Split(':');
                h1 = Convert.ToInt32(tempStr11[0]);
                min1 = Convert.ToInt32(tempStr11[1]);
                s1 = Convert.ToInt32(tempStr11[2]);
                DateTime d3 = new DateTime(y1, m1, d1, h1, min1, s1);
                string v5 = toDate.ToString();
                tempStr10 = v5.Split(' ');
                string v6 = tempStr10[0];
                tempStr11 = v6.Split('/');
                d2 = Convert.ToInt32(tempStr11[0]); m2 = Convert.ToInt32(tempStr11[1]); y2 = Convert.ToInt32(tempStr11[2]);
                string v7 = tempStr10[1];
                tempStr11 = v7.Split(':');
                h2 = Convert.ToInt32(tempStr11[0]);
                min2 = Convert.ToInt32(tempStr11[1]);
                s2 = Convert.ToInt32(tempStr11[2]);
                DateTime d4 = new DateTime(y2, m2, d2, h2, min2, s2);
                // Equal times count as valid, because CompareTo returns 0 for them.
                if (d4.CompareTo(d3) >= 0)
                    return true;
            } catch (Exception) {
                return false;
            }
            return false;
        }

        /////////////////////Import/Export///////////////////////////////////

        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            // Fills obj from one imported record whose fields are positional: 0 is a row label
            // used in error text, then 1 OBIS, 2 IC, 3 ID, 4 Base, 5 GPC, 6 deadband, 7 events and
            // 8 read interval. Fields 9-12 hold profile category, day entries, buffer storage and
            // selective access, 13 comments and 14 SPO. IC, ID, GPC and the combo fields arrive as
            // display text and are converted with GetXmlValue. PTYPE, APSC and MANSC are not read.
            Parameter obis = (Parameter)obj.Parameters["OBIS"];
            Parameter ic = (Parameter)obj.Parameters["IC"];
            Parameter basename = (Parameter)obj.Parameters["Base"];
            Parameter npoints = (Parameter)obj.Parameters["NPOINTS"];
            Parameter gpc = (Parameter)obj.Parameters["GPC"];
            Parameter id = (Parameter)obj.Parameters["ID"];
            Parameter dband = (Parameter)obj.Parameters["DBAND"];
            Parameter events= (Parameter)obj.Parameters["EVENTS"];
            Parameter readinterval = (Parameter)obj.Parameters["READINTERVAL"];
            
             //Profile parameters
            Parameter prcat = (Parameter)obj.Parameters["PCAT"];
            Parameter nodhp = (Parameter)obj.Parameters["DAYENTRY"];
            Parameter enselaccess = (Parameter)obj.Parameters["ENSELACC"];
            Parameter hdBufferStorage = (Parameter)obj.Parameters["HDBUF"];
            Parameter comments = (Parameter)obj.Parameters["Comments"];
            Parameter scalerProfileObis = (Parameter)obj.Parameters["SPO"];

            // OBIS and Base are read only if enabled, which depends on the APPCNTXT the row was
            // built with; the other key field keeps its default.
            if (obis.IsCellEnabled)
            {
                obis.CellValue = obis.XmlInnerText = System.Convert.ToString(rowItem[1]);
                IsValidParameter(obis, rowItem[0]);
            }
            ic.CellValue = System.Convert.ToString(rowItem[2]);
            ic.XmlInnerText = ic.GetXmlValue(ic.CellValue);
            IsValidParameter(ic, rowItem[0]);
            if (basename.IsCellEnabled)
            {
                basename.CellValue = basename.XmlInnerText = System.Convert.ToString(rowItem[4]);
                IsValidParameter(basename, rowItem[0]);
            }
            gpc.CellValue = System.Convert.ToString(rowItem[5]);
            gpc.XmlInnerText = gpc.GetXmlValue(gpc.CellValue);
            IsValidParameter(gpc, rowItem[0]);

            // ID starts with an empty choice list, so its choices are rebuilt for the imported IC
            // before the imported ID text is converted.
            id.DisplayList.Clear();
            ArrayList newList;
            newList = getIDMethod(ic.XmlInnerText);
            foreach (ComboBoxRange item in newList)
                id.DisplayList.Add(item);
            id.CellValue = System.Convert.ToString(rowItem[3]);
            id.XmlInnerText = id.GetXmlValue(id.CellValue);
            IsValidParameter(id, rowItem[0]);

            // Deadband is taken only when the GPC text contains "Analog Input". Events and read
            // interval are taken unless the GPC text names an output type; otherwise they become
            // "Disable"/"0" and "0:0:0:0".
            dband.IsCellEnabled = gpc.CellValue.Contains("Analog Input");
            if (dband.IsCellEnabled)
            {
                dband.CellValue = dband.XmlInnerText = System.Convert.ToString(rowItem[6]);
            }
            else {
                dband.CellValue = "0";
                dband.XmlInnerText = "0";
            }
            events.IsCellEnabled = !gpc.CellValue.Contains("Output");
            if (events.IsCellEnabled)
            {
                events.CellValue = System.Convert.ToString(rowItem[7]);
                events.XmlInnerText = events.GetXmlValue(events.CellValue);
            }
            else
            {
                events.CellValue = "Disable";
                events.XmlInnerText = "0";
            }

            readinterval.IsCellEnabled = !gpc.CellValue.Contains("Output");
            if (readinterval.IsCellEnabled)
            {
                readinterval.CellValue= readinterval.XmlInnerText = System.Convert.ToString(rowItem[8]);
                // An empty imported interval gets the default "0:1:0:0". A malformed one throws
                // with the row label and stops this row's import.
                if (!string.IsNullOrEmpty(readinterval.XmlInnerText))
                {
                     if (!validateREADINTERVAL(readinterval.XmlInnerText))
                    {
                         throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theformatof + " " + readinterval.HeaderText + " " + Resource.isnotcorrect + " \n" + readinterval.HeaderText + Resource.formatshouldbe + " \"DD(0-45):h(0-23):m(0-59):s(0-59)\" ");
                     }
                }
                else
                  readinterval.XmlInnerText=readinterval.CellValue = "0:1:0:0";

            }
            else
                readinterval.XmlInnerText=readinterval.CellValue = "0:0:0:0";

              //enabling profile rows and configuring profile parameters
            npoints.XmlInnerText = "1";
            // IC 7 with ID 2 unlocks the profile fields. Each field below is read from the record
            // only while it is unlocked; otherwise it gets its default value.
            if (ic.XmlInnerText == "7" && id.XmlInnerText == "2")
            {
                prcat.IsCellEnabled = nodhp.IsCellEnabled = enselaccess.IsCellEnabled = hdBufferStorage.IsCellEnabled = true;
            }

                if (prcat.IsCellEnabled)
            {
                prcat.CellValue = System.Convert.ToString(rowItem[9]);
                prcat.XmlInnerText = prcat.GetXmlValue(prcat.CellValue);
            }
            else
            {
                prcat.CellValue = "Historic";
                prcat.XmlInnerText = "1";
            }
                // A Historic category also unlocks selective access, day entries and buffer
                // storage.
                if (prcat.IsCellEnabled && prcat.XmlInnerText == "1")
                {
                    enselaccess.IsCellEnabled = nodhp.IsCellEnabled = hdBufferStorage.IsCellEnabled = true;
                }
                if (nodhp.IsCellEnabled)
                {
                    nodhp.CellValue = nodhp.XmlInnerText = System.Convert.ToString(rowItem[10]);
                }
                else
                {
                    nodhp.CellValue = "0";
                    nodhp.XmlInnerText = "0";
                }
                IsValidParameter(nodhp, rowItem[0]);
                if (hdBufferStorage.IsCellEnabled)
                {
                    hdBufferStorage.CellValue = hdBufferStorage.XmlInnerText = System.Convert.ToString(rowItem[11]);
                }
                else
                {
                    hdBufferStorage.CellValue = "30";
                    hdBufferStorage.XmlInnerText = "30";
                }
                IsValidParameter(hdBufferStorage, rowItem[0]);
                if (enselaccess.IsCellEnabled)
                {
                    enselaccess.CellValue = System.Convert.ToString(rowItem[12]);
                    enselaccess.XmlInnerText = enselaccess.GetXmlValue(enselaccess.CellValue);
                }
                else
                { 
                    enselaccess.CellValue = "Yes";
                    enselaccess.XmlInnerText = "1";
                }
                
                // Comments and SPO are copied for every row, and SPO is checked with
                // IsValidParameter using the row label, like the other checked fields.
                comments.CellValue = System.Convert.ToString(rowItem[13]);
                comments.XmlInnerText =  System.Convert.ToString(rowItem[13]); 
                scalerProfileObis.CellValue = scalerProfileObis.XmlInnerText = System.Convert.ToString(rowItem[14]);
             IsValidParameter(scalerProfileObis, rowItem[0]);
            return true;  

        }
        #region add scaler profile obis row to scaler obis list & modify related parameters
        /// <summary>
        /// Forces a row whose OBIS is in the station's SPOList into scaler-profile form: IC 7, GPC
        /// Composite Input, ID 2, PTYPE "2" shown as "Scaler Profile", selective access off and
        /// read interval "0:0:0:0". Nearly every field is then locked. Only PCAT stays editable,
        /// and its value comes from the station's setSPOProfileCategory. Save calls this after
        /// updating the SPO list.
        /// </summary>
        public void modifySPObisRow(Station stn) {
            if (((DLMSMasterStation)stn).SPOList.Contains(((Parameter)Parameters["OBIS"]).XmlInnerText)) {
                Parameter attributeMethod = (Parameter)Parameters["ID"];
                Parameter ic = (Parameter)Parameters["IC"];
                Parameter basename = (Parameter)Parameters["Base"];
                Parameter dband = (Parameter) Parameters["DBAND"];
                Parameter gpc = (Parameter) Parameters["GPC"];
                Parameter events = (Parameter)Parameters["EVENTS"];
                Parameter readinterval = (Parameter) Parameters["READINTERVAL"];
                Parameter profileCategory = (Parameter) Parameters["PCAT"];
                Parameter noOfEntriesDay = (Parameter)Parameters["DAYENTRY"];
                Parameter enSelectiveaccess = (Parameter)Parameters["ENSELACC"];
                Parameter profileType = (Parameter)Parameters["PTYPE"];
                Parameter apsc = (Parameter)Parameters["APSC"];
                Parameter masc = (Parameter)Parameters["MANSC"];
                Parameter spo = (Parameter)Parameters["SPO"];
                Parameter obis = (Parameter)Parameters["OBIS"];
                enSelectiveaccess.CellValue = "No";
                enSelectiveaccess.XmlInnerText = "0";
                readinterval.CellValue = readinterval.XmlInnerText = "0:0:0:0";
                profileType.CellValue = "Scaler Profile";
                profileType.XmlInnerText = "2";

                ic.XmlInnerText = "7";
                ic.CellValue = ic.GetDisplayValue(ic.XmlInnerText);
                // The stored GPC number is looked up from the display text rather than written
                // directly.
                gpc.CellValue = "Composite Input";
                gpc.XmlInnerText = DLMSMasterRowDataType.GetGpcNumber(gpc.CellValue);
                apsc.IsCellEnabled = masc.IsCellEnabled = profileType.IsCellEnabled = spo.IsCellEnabled = obis.IsCellEnabled = false;
                gpc.IsCellEnabled = events.IsCellEnabled = dband.IsCellEnabled = ic.IsCellEnabled = readinterval.IsCellEnabled = basename.IsCellEnabled = false;              
                enSelectiveaccess.IsCellEnabled = noOfEntriesDay.IsCellEnabled = attributeMethod.IsCellEnabled = false;
                profileCategory.IsCellEnabled = true;
                #region fill the id param's display list
                ArrayList newList;
                // ID's choices are filled for IC 7 before the display text for stored ID "2" is
                // looked up from them.
                newList = getIDMethod(ic.XmlInnerText);
                foreach (ComboBoxRange item in newList)
                    attributeMethod.DisplayList.Add(item);
                attributeMethod.XmlInnerText = "2";
                attributeMethod.CellValue = attributeMethod.GetDisplayValue(attributeMethod.XmlInnerText);
                #endregion
                profileCategory.XmlInnerText = ((DLMSMasterStation)stn).setSPOProfileCategory(this);
                profileCategory.CellValue = profileCategory.GetDisplayValue(profileCategory.XmlInnerText);
            }           
        }
        #endregion
    }
}
