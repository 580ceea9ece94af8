/*
 * Builds the digital output card of a serial station and shows it in a DataGridView: two card
 * parameters, sixteen output points and a status row for each point. The first constructor creates
 * a new card, so its display call reaches the branch of fillRows that creates, saves and draws
 * every row through DeviceController. The second constructor takes card parameters and per-row
 * hashtables read from a file, so fillRows rebuilds each row from its PNO value, reapplies the
 * file values and then clears loadedParameters. Later display calls then only sort and draw the
 * existing children, and rows are matched throughout by the XmlInnerText of their PNO parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Card-level object with ElementType set to Card; its own Parameters hold only CARDADDR and
    /// SLTTYPE, while all point data lives in the child rows kept in ChildList.
    /// </summary>
    internal class DOModule : GenericObject
    {
        #region Column Constants
        /// <summary>
        /// Each pair is a column name and its header text; the column name is also the key used to
        /// read that value from a row's Parameters, and PNO is the point number every lookup in
        /// this class matches on.
        /// </summary>
        private const string colRowNo = "PNO";
        private const string colRowNoText = "IO Channel No.";
        private const string colBasicType = "TAGNAME";
        private const string colBasicTypeText = "Tag Name";
        private const string colMasterName = "DESC";
        private const string colMasterNameText = "Description";
        private const string colTYPE = "TYPE";
        private const string colTYPEText = "Type";
        private const string colCommType = "COMMTYPE";
        private const string colCommTypeText = "Pulse Mode";
        private const string colPulseDuration = "ONTIME";
        private const string colPulseDurationText = "Pulse Duration";
        private const string colEvep = "EVEP";
        private const string colEvepText = "Enable Event Point";
        private const string colEnfb = "ENFB";
        private const string colEnfbText = "Enable Feedback";
        private const string colFbaddr = "FBADDR";
        private const string colFbaddrText = "Feedback Address";
        private const string colCmdtout = "CMDTOUT";
        private const string colCmdtoutText = "Command Timeout";
        private const string colLOGIC = "LOGICEN";
        private const string colLOGICText = "Logic Enable";
        private const string colNAME = "NAME";
        private const string colNAMEText = "Name";
        private const string colTDT = "TDT";
        private const string colTDTText = "Target Data Type";
        private const string colATTRIBUTE = "ATTRIBUTE";
        private const string colATTRIBUTEText = "Attribute";
        private const string colDIRECTION = "DIRECTION";
        private const string colDIRECTIONText = "Direction";
        private const string colQUALITYEN = "QUALITYEN";
        private const string colQUALITYENText = "Enable Quality";
        private const string colTIMEEN = "TIMEEN";
        private const string colTIMEENText = "Enable Time";
        private const string colUPDMETH = "UPDMETH";
        private const string colUPDMETHText = "Update Mode";
        private const string colUPDRATE = "UPDRATE";
        private const string colUPDRATEText = "Update Rate (0-65535 msec)";
        private const string colENCNTR = "ENCNTR";
        private const string colENCNTRText = "IO Counter";
        private const string colOnPulseTime = "PULSEONTIME";
        private const string colOnPulseTimeText = "ON Pulse Duration";
        private const string colOffPulseTime = "PULSEOFFTIME";
        private const string colOffPulseTimeText = "OFF Pulse Duration";
        private const string colIsSelReqired = "SELREQ";
        private const string colIsSelReqiredText = "Is Select Required";
        #endregion
        /// <summary>
        /// Grid that display and sort add rows to; setDataGridView and displayPopUp replace it, so
        /// later drawing goes to the new grid.
        /// </summary>
        public DataGridView dataGridView;
        public DataGridView dataGrid;
        /// <summary>
        /// Set by displayOnline to the grid it fills.
        /// </summary>
        public DataGridView dataGridOnline;
        /// <summary>
        /// Slot number of the card; it becomes the CARDADDR value and the first half of the
        /// "card.point" keys in devctlr.addedDORow.
        /// </summary>
        public int cardNum;
        public GenericObject nodeObj;
        private DeviceController devctlr;
        /// <summary>
        /// Maps each card parameter key to its RowColIndex; both entries are -1, and
        /// InitializeParameters reads them by key.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Hashtable to temporarily store the loaded parameters.
        /// Key is row number. Value is the hashtable of parameter Key-Value pairs.
        /// </summary>
        public Dictionary<int, Hashtable> loadedParameters = new Dictionary<int, Hashtable>();
        /// <summary>
        /// Point count: 16 for a new card, or the count passed in when loading.
        /// </summary>
        public int childNum = 0;
        public string devID = null;
        /// <summary>
        /// Separator placed between a point's own tag or description and the text that addDesc
        /// appends; addRow and addDesc split on it.
        /// </summary>
        public string conString="@Veldario@";
        /// <summary>
        /// Constructor for a new card. loadedParameters starts empty and the card has no children
        /// yet, so the display call ends in the create branch of fillRows, which builds and saves
        /// all sixteen points.
        /// </summary>
        public DOModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, DataGridView dgvParameters, Int32 slotNum, string devId)
        {
            dataGridView = new DataGridView();
            dataGrid = new DataGridView();
            dataGridView = dgv;
            devID = devId;
            childNum = 16;
            devctlr = devCtlr;
            nodeObj = station;
            ElementType = GlobalData.ElementType.Card;
            dataGrid = dgvParameters;
            cardNum = slotNum;
            // InitRowColIndexTable must run before InitializeParameters, which reads its keys;
            // without it the indexer throws KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
            display(null);
        }
        /// <summary>
        /// Constructor for a card loaded from a file: cardParms holds the card parameters by key,
        /// and rowsParam holds each row's parameters keyed by row number.
        /// </summary>
        public DOModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, DataGridView dgvParameters, Int32 slotNum, Hashtable cardParms, string devId, int childCount, Dictionary<int, Hashtable> rowsParam)
        {
            dataGridView = new DataGridView();
            dataGrid = new DataGridView();
            dataGridView = dgv;
            devID = devId;
            childNum = childCount;
            devctlr = devCtlr;
            nodeObj = station;
            ElementType = GlobalData.ElementType.Card;
            dataGrid = dgvParameters;
            cardNum = slotNum;
            // Set before display so that fillRows takes the load branch and rebuilds rows from the
            // file instead of creating new points.
            loadedParameters = rowsParam;
            InitRowColIndexTable();
            InitializeParameters();
            List<Parameter> changedParamList;
            // Compares each default card parameter with the one under the same key in cardParms
            // and applies the file value in LOAD mode when they differ; cardParms must hold every
            // key in Parameters, because a missing key gives a null paramNew.
            foreach (Parameter param in Parameters.Values)
            {
                Parameter paramNew = (Parameter)cardParms[param.Key];
                if (param.XmlInnerText != paramNew.XmlInnerText)
                {
                    this.ModifyParameter(param, paramNew.XmlInnerText, out changedParamList, GlobalData.UpdateType.LOAD);
                }
            }
            display(null);
        }


        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();


            rowColIndexTable.Add("CARDADDR", -1);
            rowColIndexTable.Add("SLTTYPE", -1);
        }

        /// <summary>
        /// Builds the two read-only card parameters, written as XML nodes P1 and P2 at indexes 0
        /// and 1. CARDADDR comes from cardNum, so slot 4 gives a cell value and inner text of "4",
        /// and SLTTYPE is fixed at "3". Each parameter stores its own key under the "Type"
        /// attribute.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.CellValue = cardNum.ToString();
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlAttributes.Add(colTYPEText, "CARDADDR");
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable["CARDADDR"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CARDADDR";
            Parameters.Add("CARDADDR", param);

            param = new Parameter();
            param.CellValue = "3";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlAttributes.Add(colTYPEText, "SLTTYPE");
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable["SLTTYPE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "SLTTYPE";
            Parameters.Add("SLTTYPE", param);
        }

        /// <summary>
        /// Only a parameter keyed CHTRFRQ is checked with dgvCardFns.ValidateParam and, if valid,
        /// updated in both its display value and its XML text; an invalid value returns false, and
        /// any other key returns true with nothing changed. changedParamList always comes back
        /// empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
           
            if (param.Key == "CHTRFRQ")
            {
                if (dgvCardFns.ValidateParam(param, newXmlValue))
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
                else
                    return false;
            }

            return true;
        }

        public void setDataGridView(DataGridView dgv)
        {
            dataGridView = dgv;
        }

        public void display(DataGridView dgv1)
        {
            // Columns are added only when the grid has none, so calling display again on the same
            // grid does not repeat the 23 columns.
            if (dataGridView.ColumnCount == 0)
            {
                dataGridView.Columns.Add(colRowNo, colRowNoText);
                dataGridView.Columns.Add(colBasicType, colBasicTypeText);
                dataGridView.Columns.Add(colMasterName, colMasterNameText);
                dataGridView.Columns.Add(colTYPE, colTYPEText);
                dataGridView.Columns.Add(colCommType, colCommTypeText);
                dataGridView.Columns.Add(colPulseDuration, colPulseDurationText);
                dataGridView.Columns.Add(colOnPulseTime, colOnPulseTimeText);
                dataGridView.Columns.Add(colOffPulseTime, colOffPulseTimeText);
                dataGridView.Columns.Add(colIsSelReqired, colIsSelReqiredText);
                dataGridView.Columns.Add(colEvep, colEvepText);
                dataGridView.Columns.Add(colEnfb, colEnfbText);
                dataGridView.Columns.Add(colFbaddr, colFbaddrText);
                dataGridView.Columns.Add(colCmdtout, colCmdtoutText);
                dataGridView.Columns.Add(colLOGIC, colLOGICText);
                dataGridView.Columns.Add(colNAME, colNAMEText);
                dataGridView.Columns.Add(colTDT, colTDTText);
                dataGridView.Columns.Add(colATTRIBUTE, colATTRIBUTEText);
                dataGridView.Columns.Add(colDIRECTION, colDIRECTIONText);
                dataGridView.Columns.Add(colQUALITYEN, colQUALITYENText);
                dataGridView.Columns.Add(colTIMEEN, colTIMEENText);
                dataGridView.Columns.Add(colUPDMETH, colUPDMETHText);
                dataGridView.Columns.Add(colUPDRATE, colUPDRATEText);
                dataGridView.Columns.Add(colENCNTR, colENCNTRText);

                // Sorting is turned off on every column so that clicking a header cannot reorder
                // the rows that sort writes in PNO order.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }

            fillRows();
        }

        /// <summary>
        /// Lays out a shorter 12-column view on the given grid and makes it the card's
        /// dataGridView, so later drawing also goes there. Unlike display, it adds the columns
        /// without checking whether they already exist, and then fills the rows.
        /// </summary>
        public DataGridView displayPopUp(DataGridView dgv1)
        {
            dataGridView = dgv1;
            dataGridView.Columns.Add(colRowNo, colRowNoText);
            dataGridView.Columns.Add(colBasicType, colBasicTypeText);
            dataGridView.Columns.Add(colMasterName, colMasterNameText);
            dataGridView.Columns.Add(colCommType, colCommTypeText);
            dataGridView.Columns.Add(colPulseDuration, colPulseDurationText);
            dataGridView.Columns.Add(colOnPulseTime, colOnPulseTimeText);
            dataGridView.Columns.Add(colOffPulseTime, colOffPulseTimeText);
            dataGridView.Columns.Add(colIsSelReqired, colIsSelReqiredText);
            dataGridView.Columns.Add(colEvep, colEvepText);
            dataGridView.Columns.Add(colEnfb, colEnfbText);
            dataGridView.Columns.Add(colFbaddr, colFbaddrText);
            dataGridView.Columns.Add(colCmdtout, colCmdtoutText);
            // Indexes 0 to 8 run from the point number to the event point column; the last three
            // columns keep their default settings.
            for (int i = 0; i <= 8; i++)
            {
                dataGridView.Columns[i].Resizable = DataGridViewTriState.True;
            }
            dataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridView.Columns[1].MinimumWidth = 100;
            dataGridView.Columns[2].MinimumWidth = 250;

            for (int i = 3; i <= 8; i++)
                dataGridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            dataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;

            fillRows();
            return dataGridView;
        }

        /// <summary>
        /// Chooses among three paths: create all rows for a new card, rebuild rows from
        /// loadedParameters, or just draw the children that already exist.
        /// </summary>
        private void fillRows()
        {
            DORow drow;
            // This branch is taken only for a new card: it has no children and no data loaded from
            // a file.
            if (ChildList.Count == 0 && loadedParameters.Count == 0)
            {
                // The first row is created with row number 0 and type argument 2. Each point
                // repeats the same order of steps: save the profile row, save the alias name, then
                // write the NAME parameter to the XML.
                drow = new DORow(devctlr, this, 0, cardNum, devID, 2);
                devctlr.SaveProfileRow(nodeObj.Elementkey, drow, false);
                drow.savePointAliasName();
                devctlr.UpdateXMLValue(drow, (Parameter)drow.Parameters["NAME"]);
                // The progress value is integer percent of the sixteen points: point 1 gives 6,
                // point 8 gives 50 and point 16 gives 100.
                GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                GeneralForms.fclsPrgBar.UpdateProgress(Resource.addingdopoints, 2);
                for (int i = 0; i < 16; i++)
                {
                    int p = i + 1;
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.addingdopoints + " " + p + "... ", p * 100 / 16);
                    // Points use row numbers 1 to 16 and type argument 5, and each one is also
                    // drawn into a new grid row.
                    drow = new DORow(devctlr, this, (i + 1), cardNum, devID, 5);
                    devctlr.SaveProfileRow(nodeObj.Elementkey, drow, false);
                    drow.savePointAliasName();
                    devctlr.UpdateXMLValue(drow, (Parameter)drow.Parameters["NAME"]);
                    int d = dataGridView.Rows.Add();
                    dgvCardFns.DisplayParameters(dataGridView, drow.Parameters, d, "FRTU");
                }
                // Second pass: this relies on ChildList entries 1 to 16 holding the sixteen
                // points, with entry 0 being the first row created. For each point it creates the
                // matching status row from that point's PNO parameter.
                for (int i = 1; i < 17; i++)
                {
                    addDoRow((Parameter)(((DORow)ChildList[i]).Parameters[colRowNo]));
                }
                GeneralForms.fclsPrgBar.UpdateProgress("", 100);
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
            }
            else if (loadedParameters.Count != 0)
            {
                // Load branch: drow holds the last row built, and the special-function step
                // further down uses it.
                drow = null;
                foreach (KeyValuePair<int, Hashtable> pair in loadedParameters)
                {
                    Hashtable parameters = pair.Value;
                    // The PNO value in the file selects the kind of row. 65535 is the row created
                    // with number 0; values up to 16 are output points; 17 to 33 are status rows
                    // for point PNO-16; values above 100 are counters for point PNO-100. Values 34
                    // to 100 match no branch.
                    int rowNo = Convert.ToInt32(((Parameter)parameters[colRowNo]).XmlInnerText);
                    if (rowNo == 65535)
                    {
                        drow = new DORow(devctlr, this, 0, cardNum, devID, 2);
                        // The dictionary key read from the file becomes the row number.
                        drow.RowNumber = Convert.ToInt32(pair.Key);
                        // Every parameter that is also in the file is applied if its value
                        // differs. TYPE is applied again even when equal, so ModifyParam runs for
                        // it on every loaded row; the index passed is PNO-1, for example 4 for
                        // point 5.
                        foreach (DictionaryEntry entry in drow.Parameters)
                        {

                            if (parameters.ContainsKey(entry.Key))
                            {
                                Parameter localParam = (Parameter)entry.Value;
                                Parameter fileparam = (Parameter)parameters[entry.Key];
                                if (localParam.XmlInnerText != fileparam.XmlInnerText)
                                {
                                    List<Parameter> changedParamList;
                                    drow.ModifyParam(localParam, fileparam.XmlInnerText, out changedParamList, GlobalData.UpdateType.LOAD, rowNo - 1);
                                }
                                if (localParam.Key == colTYPE)
                                {
                                    List<Parameter> changedParamList;
                                    drow.ModifyParam(localParam, fileparam.XmlInnerText, out changedParamList, GlobalData.UpdateType.LOAD, rowNo - 1);
                                }
                            }
                        }
                        // Loaded rows are saved with SaveRTUProfileRow and a true flag, whereas
                        // the create path uses SaveProfileRow with false.
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, drow, true);
                    }
                    else if (rowNo != 65535 && rowNo <= 16)
                    {
                        int PNO = Convert.ToInt32(pair.Key);
                        // The file key is used as the row number, and the PNO from the file is
                        // passed in as the point number.
                        drow = new DORow(devctlr, this, (Int32)PNO, cardNum, devID, 5, rowNo);

                        foreach (DictionaryEntry entry in drow.Parameters)
                        {

                            if (parameters.ContainsKey(entry.Key))
                            {
                                Parameter localParam = (Parameter)entry.Value;
                                Parameter fileparam = (Parameter)parameters[entry.Key];
                                if (localParam.XmlInnerText != fileparam.XmlInnerText)
                                {
                                    List<Parameter> changedParamList;
                                    drow.ModifyParam(localParam, fileparam.XmlInnerText, out changedParamList, GlobalData.UpdateType.LOAD, rowNo - 1);
                                }
                                if (localParam.Key == colTYPE)
                                {
                                    List<Parameter> changedParamList;
                                    drow.ModifyParam(localParam, fileparam.XmlInnerText, out changedParamList, GlobalData.UpdateType.LOAD, rowNo - 1);
                                }
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, drow, true);

                        // A point whose TYPE is "Double Command" also gets addRow with its PNO in
                        // load mode.
                        if (((Parameter)drow.Parameters[colTYPE]).XmlInnerText.ToString() == "Double Command")
                        {

                            addRow(Convert.ToInt32(((Parameter)drow.Parameters[colRowNo]).XmlInnerText), true);
                        }
                    }
                    else if (rowNo != 65535 && rowNo > 16 && rowNo <= 33)
                    {
                        int PNO = Convert.ToInt32(pair.Key);
                        // Status rows are built, registered and saved by the addDoRow overload,
                        // which returns the new row so it can be used for the special function.
                        drow = addDoRow(PNO, rowNo);
                    }
                    else if (rowNo > 100)
                    {
                        int rNum = Convert.ToInt32(pair.Key);
                        // For example, PNO 105 is a counter on point 5. The point is found by PNO
                        // in ChildList, so it must already have been built earlier in this loop;
                        // otherwise row stays null and reading row.Elementkey fails.
                        int realRowNum = rowNo - 100;
                        Row row = null;
                        foreach (Row r in ChildList)
                        {
                            if (((Parameter)r.Parameters[colRowNo]).XmlInnerText == realRowNum.ToString())
                            {
                                row = r;
                                break;
                            }
                        }
                        IOCounter ioc = new IOCounter(nodeObj, row, rNum);
                        foreach (DictionaryEntry entry in ioc.Parameters)
                        {

                            if (parameters.ContainsKey(entry.Key))
                            {
                                Parameter localParam = (Parameter)entry.Value;
                                Parameter fileparam = (Parameter)parameters[entry.Key];
                                if (localParam.XmlInnerText != fileparam.XmlInnerText)
                                {
                                    List<Parameter> changedParamList;
                                    ioc.ModifyParameter(localParam, fileparam.XmlInnerText, out changedParamList, GlobalData.UpdateType.LOAD);
                                }
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, ioc, true);
                        // Counters are registered by the Elementkey of their point, and only the
                        // first counter for each point is kept.
                        if (!devctlr.addedCounterRows.ContainsKey(row.Elementkey))
                            devctlr.addedCounterRows.Add(row.Elementkey, ioc);
                    }

                    // A row that has SPLFN in the file must also have FUNC_ID, OFFSETNUM and
                    // TRIGON. These three are passed to the controller together with drow, the row
                    // built in this pass.
                    if (parameters.ContainsKey("SPLFN"))
                    {
                        Hashtable parms = new Hashtable();
                        Parameter param = (Parameter)parameters["FUNC_ID"];
                        parms.Add(param.Key, param);
                        param = (Parameter)parameters["OFFSETNUM"];
                        parms.Add(param.Key, param);
                        param = (Parameter)parameters["TRIGON"];
                        parms.Add(param.Key, param);

                        devctlr.LoadSpecialFunction(drow, parms, ProtocolType, Convert.ToInt32(((Parameter)parameters["FUNC_ID"]).XmlInnerText));

                    }
                }
                // Clearing the loaded data after drawing means any later call to fillRows takes
                // the draw-only branch.
                sort();
                loadedParameters.Clear();
            }
            else
            {
                // Existing card: its children are only drawn again.
                sort();
            }
        }

        /// <summary>
        /// Collects the children whose PNO is 1 to 16 in ascending order, so PNO "3" is drawn
        /// third. Rows with any other PNO, such as status rows, are not drawn, and if two rows
        /// share a PNO both are kept. Each child is cast to DORow.
        /// </summary>
        private void sort()
        {
            List<DORow> sortedList = new List<DORow>();
            for (int j = 1; j <= 16; j++)
            {
                foreach (DORow r in ChildList)
                {
                    if (((Parameter)r.Parameters[colRowNo]).XmlInnerText.ToString() == j.ToString())
                    {
                        sortedList.Add(r);
                    }
                }
            }
            for (int i = 0; i < sortedList.Count; i++)
            {
                DORow drow = sortedList[i];
                int d = dataGridView.Rows.Add();
                dgvCardFns.DisplayParameters(dataGridView, drow.Parameters, d, "FRTU");
            }
        }
        /// <summary>
        /// Finds the point with number pno (newRow) and the point after it (drow), so pno 3 pairs
        /// with point 4; both must exist, or the lookups below act on null.
        /// </summary>
        public void addRow(int pno, bool load)
        {
            DORow drow = null;
            DORow newRow = null;
            List<Parameter> changedParamsList = new List<Parameter>();
            foreach (DORow d in ChildList)
            {
                if (((Parameter)d.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                {
                    newRow = d;
                    break;
                }
            }
            pno++;
            foreach (DORow d in ChildList)
            {
                if (((Parameter)d.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                {
                    drow = d;
                    break;
                }
            }
            if (load == true)
            {
                // Load path: builds a DORow from newRow's tag and description, using pno, which
                // now holds the number of the next point.
                string aTag = "";
                string aDesc = "";


                aTag = ((Parameter)newRow.Parameters[colBasicType]).XmlInnerText.ToString();
                aDesc = ((Parameter)newRow.Parameters[colMasterName]).XmlInnerText.ToString();
                if (aTag.Contains(conString))
                {
                    aTag = aTag.Substring(aTag.IndexOf(conString) + 7);
                }
                if (aDesc.Contains(conString))
                {
                    aDesc = aDesc.Substring(aDesc.IndexOf(conString) + 7);
                }
                DORow doCmdDrow = new DORow(devctlr, this, 0, cardNum, devID, pno, aTag, aDesc, true);
            }
            else
            {
                string aTag = "";
                string aDesc = "";


                aTag = ((Parameter)newRow.Parameters[colBasicType]).XmlInnerText.ToString();
                // Otherwise keeps only the text before the separator, undoing addDesc: tag +
                // conString + "X" becomes tag again. The description gets the same treatment.
                if (aTag.Contains(conString))
                {
                    aTag = aTag.Substring(0,aTag.IndexOf(conString));
                }
                newRow.ModifyParameter((Parameter)newRow.Parameters[colBasicType], aTag, out changedParamsList, GlobalData.UpdateType.MODIFY);
                aDesc = ((Parameter)newRow.Parameters[colMasterName]).XmlInnerText.ToString();
                if (aDesc.Contains(conString))
                {
                    aDesc = aDesc.Substring(0, aDesc.IndexOf(conString));
                }

                newRow.ModifyParameter((Parameter)newRow.Parameters[colMasterName], aDesc, out changedParamsList, GlobalData.UpdateType.MODIFY);
                // newRow is saved under its own parent and row number once both trimmed values are
                // applied.
                newRow.Save(newRow.Parent, newRow.RowNumber, true);


                // The next point gets a new profile row number from ConverterObj before it is
                // saved.
                drow.RowNumber = devctlr.ConverterObj.GetNextProfileRowNo(1, true,drow);
                devctlr.SaveRTUProfileRow(nodeObj.Elementkey, drow, true);
            }
        }

        /// <summary>
        /// Finds the first point whose numeric PNO equals pno and replaces whatever follows the
        /// separator in its tag and description. For example, tag "DO1" with tagName "CMD" becomes
        /// "DO1" + conString + "CMD", and a later call with "X" gives "DO1" + conString + "X"
        /// rather than appending a second part.
        /// </summary>
        public void addDesc(int pno, string tagName, string desc)
        {
            foreach (DORow d in ChildList)
            {
                if (Convert.ToInt32(((Parameter)d.Parameters[colRowNo]).XmlInnerText) == pno)
                {
                    string aTag = "";
                    string aDesc = "";


                    aTag = ((Parameter)d.Parameters[colBasicType]).XmlInnerText.ToString();
                    aDesc = ((Parameter)d.Parameters[colMasterName]).XmlInnerText.ToString();
                    if (aTag.Contains(conString))
                    {
                       aTag= aTag.Substring(0, aTag.IndexOf(conString));
                    }
                    ((Parameter)d.Parameters[colBasicType]).XmlInnerText = aTag + conString + tagName;
                    if (aDesc.Contains(conString))
                    {
                       aDesc=aDesc.Substring(0, aDesc.IndexOf(conString));
                    }
                    ((Parameter)d.Parameters[colMasterName]).XmlInnerText = aDesc + conString + desc; 
                   List<Parameter>  changedParamList = new List<Parameter>();

                   // The new text is already set on the parameters, so each one is passed to the
                   // controller with its own XmlInnerText to record the change.
                   foreach (Parameter p in d.Parameters.Values)
                   {
                       if (p.Key == colBasicType || p.Key == colMasterName)
                       {
                       devctlr.ModifyParameter(d.Elementkey, p, p.XmlInnerText, out changedParamList, GlobalData.UpdateType.MODIFY);
                       }

                   }
                   
                    break;
                }
            }
        }

        /// <summary>
        /// Creates the status row for a point: PNO "5" gives row number 21 and, on card 2, the
        /// addedDORow key "2.5"; the type argument is 3.
        /// </summary>
        public void addDoRow(Parameter PNO)
        {
            DORow drow = new DORow(devctlr, this, Convert.ToInt32(PNO.XmlInnerText) + 16, cardNum, devID, 3);
            
            // An existing key is replaced rather than added, so a repeat call keeps one status row
            // per card point instead of throwing.
            if (devctlr.addedDORow.ContainsKey(cardNum + "." + PNO.XmlInnerText))
            {
                devctlr.addedDORow[cardNum + "." + PNO.XmlInnerText] = drow;
            } 
            else
            {
                devctlr.addedDORow.Add(cardNum + "." + PNO.XmlInnerText, drow);
            }

            foreach (DORow d in ChildList)
            {
                // The status row's NAME is the point's NAME plus "_Output Status", so "DO5" gives
                // "DO5_Output Status".
                if (Convert.ToInt32(((Parameter)d.Parameters[colRowNo]).XmlInnerText) == Convert.ToInt32(PNO.XmlInnerText))
                {
                    Parameter p = (Parameter)(d.Parameters[colNAME]);
                    Parameter aliasParamObj = (Parameter)drow.Parameters[colNAME];
                    if (aliasParamObj != null)
                    {
                        aliasParamObj.CellValue = aliasParamObj.XmlInnerText = p.XmlInnerText + "_Output Status";
                        break;
                    }
                }
            }
            // The status point is saved under the card's own station, nodeObj.
            devctlr.SaveProfileRow(nodeObj.Elementkey,drow, false);
            // The alias and the XML NAME are written after the row is saved, the same order used
            // for the points.
            drow.savePointAliasName();
            devctlr.UpdateXMLValue(drow, (Parameter)drow.Parameters["NAME"]);
        }

        /// <summary>
        /// overloaded method of above method to load IO points from xml to object 
        /// </summary>
        /// <param name="rowNum"></param>
        /// <param name="PNO"></param>
        public DORow addDoRow(int rowNum, int PNO)
        {
            // rowNum is the row number from the file and PNO is 17 to 33, with the point being
            // PNO-16. Because Dictionary.Add is used, a card point that is already registered
            // throws ArgumentException.
            DORow drow = new DORow(devctlr, this, rowNum, cardNum, devID, 3, PNO);
           devctlr.addedDORow.Add(cardNum +"."+(PNO-16), drow);

            foreach (DORow d in ChildList)
            {
                if (Convert.ToInt32(((Parameter)d.Parameters[colRowNo]).XmlInnerText) == PNO - 16)
                {
                    Parameter p = (Parameter)(d.Parameters[colNAME]);
                    Parameter aliasParamObj = (Parameter)drow.Parameters[colNAME];
                    if (aliasParamObj != null)
                    {
                        aliasParamObj.CellValue = aliasParamObj.XmlInnerText = p.XmlInnerText + "_Output Status";
                        break;
                    }
                }
            }
            // Saved like the other loaded rows, and returned so that fillRows can attach a special
            // function to it.
            devctlr.SaveRTUProfileRow(nodeObj.Elementkey, drow, true);
            return drow;
            
        }
        /// <summary>
        /// Lists the children from index 17 onward with their PNO and tag; in creation order these
        /// come after the first row and the sixteen points.
        /// </summary>
        public void displayOnline(DataGridView dgvOnline)
        {
            dataGridOnline = dgvOnline;
            for (int i = 17; i < ChildList.Count; i++)
            {
                if (ChildList.Count > 17 && ChildList[i] != null)
                {
                    DORow drow = (DORow)ChildList[i];
                    int d = dataGridOnline.Rows.Add();
                    dataGridOnline.Rows[d].Cells[0].Value = ((Parameter)drow.Parameters[colRowNo]).XmlInnerText.ToString();
                    dataGridOnline.Rows[d].Cells[1].Value = ((Parameter)drow.Parameters[colBasicType]).XmlInnerText.ToString();
                }
            }
        }
        /// <summary>
        /// Maps RowNumber to PNO for each non-null child whose BasicType is DIGITAL_INPUT. Each
        /// child is cast to DORow, and a repeated RowNumber makes Hashtable.Add throw.
        /// </summary>
        public Hashtable getGatewayPointIDAndPoint()
        {
            Hashtable rowIDGatewayPoint = new Hashtable();
            for (int i = 0; i < ChildList.Count; i++)
            {
                if (ChildList[i] != null)
                {
                    DORow drow = (DORow)ChildList[i];
                    int point = Convert.ToInt32(((Parameter)drow.Parameters[colRowNo]).XmlInnerText);
                    if (drow.BasicType == GlobalData.BasicTypes.DIGITAL_INPUT)
                    {
                        rowIDGatewayPoint.Add(drow.RowNumber, point);
                    }
                }
            }
            return rowIDGatewayPoint;
        }

        /// <summary>
        /// GPC values "2" to "5" give a list holding a single "BOOL" entry; any other value gives
        /// an empty list, never null.
        /// </summary>
        internal static ArrayList GetTargetDataTypeList(string GPC)
        {
            ArrayList targetDataTypeList = new ArrayList();

            switch (GPC)
            {
                case "2":
                case "3":
                case "4":
                case "5":
                    targetDataTypeList.Add(new GlobalData.ComboBoxRange("BOOL"));
                    break;
                default:
                    break;
            }

            return targetDataTypeList;
        }

        /// <summary>
        /// Digital and analog inputs give "Read" and outputs give "Write"; any other type returns
        /// null.
        /// </summary>
        internal static string GetLogicAttributeValue(GlobalData.BasicTypes basicType)
        {
            string baseType = null;
            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    baseType = "Read";
                    break;
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    baseType = "Write";
                    break;
                default:
                    break;
            }
            return baseType;
        }
    }
}
