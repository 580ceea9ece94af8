/*
 * Models an analog-input card in a serial station's configuration tree and shows its eight points
 * in a WinForms grid. Both constructors store the slot number, device ID, controller and owning
 * station, build the card's two fixed parameters, then call display, which adds grid columns if
 * the grid has none and fills the rows. fillRows takes one of three paths. With no children and
 * nothing loaded it creates and saves a row 0 plus eight point rows. With loadedParameters set it
 * rebuilds rows from them and then clears them. Otherwise it shows ChildList entries 1 to 8.
 * displayOnline and getGatewayPointIDAndPoint read rows back from ChildList, so they need it
 * filled.
 */
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Card element under a station node; its ElementType is set to Card in both constructors.
    /// </summary>
    class AIModule : GenericObject
    {
        /// <summary>
        /// Slot number; it becomes the CARDADDR value and is passed to every AIRow this card
        /// builds.
        /// </summary>
        public int cardNum;
        /// <summary>
        /// Owning station; its Elementkey is the key every row is saved under through devctlr.
        /// </summary>
        public GenericObject nodeObj = null;
        /// <summary>
        /// Device ID handed to each AIRow constructor.
        /// </summary>
        public string devID = null;
        /// <summary>
        /// Target grid for fillRows; the constructors, setDataGridView and displayPopUp all replace
        /// it, so rows go to whichever grid was set last.
        /// </summary>
        public DataGridView dataGridView = new DataGridView();
        /// <summary>
        /// Controller used to save rows to the database or gateway, update XML values and load
        /// special functions.
        /// </summary>
        private DeviceController devctlr;
        public DataGridView dataGridOnline;
        /// <summary>
        /// Supplies RowColIndex for CARDADDR and SLTTYPE (both -1); it must be built before
        /// InitializeParameters, whose lookups throw KeyNotFoundException on a missing key.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable = null;

        /// <summary>
        /// Keyed by row number, each Hashtable maps a parameter key to its Parameter; when
        /// non-empty, fillRows rebuilds rows from it instead of creating defaults, then clears it.
        /// </summary>
        public Dictionary<int, System.Collections.Hashtable> loadedParameters = new Dictionary<int, System.Collections.Hashtable>();
        
        #region "DGV Display Columns"
      
        // Initialize Header Column Names - Used by Grid Display
        // NOTE: THESE MUST BE UNIQUE!
        private const string colRowNo = "PNO";
        /// <summary>
        /// Besides naming the first column, "PNO" is the parameter key from which fillRows,
        /// displayOnline and getGatewayPointIDAndPoint read a row's point ID.
        /// </summary>
        private const string colRowNoText = "IO Channel No.";

        /// <summary>
        /// "TAGNAME" is also the parameter key displayOnline reads for the second online cell.
        /// </summary>
        private const string colBasicType = "TAGNAME";
        private const string colBasicTypeText = "Tag Name";

        private const string colMasterName = "DESC";
        private const string colMasterNameText = "Description";

        private const string colInputType = "INPTTYPE";
        private const string colInputTypeText = "Input Type";

        private const string colEvent = "EVENT";
        private const string colEventText = "Enable Event";

        private const string colDeadBand = "DBAND";
        private const string colDeadBandText = "Dead Band";

        private const string colScale = "SCALE";
        private const string colScaleText = "Scale";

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
        #endregion

        /// <summary>
        /// Fresh-card constructor: with loadedParameters empty, display either creates eight
        /// default points or shows existing children. display runs last because fillRows needs
        /// cardNum, devID, nodeObj and devctlr already set.
        /// </summary>
        public AIModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, int slotNum, string devId)
        {         
            dataGridView = dgv;
            this.ElementType = ElementType.Card;
            this.devID = devId;
            this.devctlr = devCtlr;
            this.nodeObj = station;
            this.cardNum = slotNum;
            InitRowColIndexTable();
            InitializeParameters();
            display(null);
        }

        /// <summary>
        /// Load constructor: rowsParam is stored before display so fillRows takes the load path; it
        /// is kept by reference, so fillRows' Clear also empties the caller's dictionary.
        /// </summary>
        public AIModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, int slotNum, string devId, Dictionary<int, System.Collections.Hashtable> rowsParam)
        {
            dataGridView = dgv;
            this.ElementType = ElementType.Card;
            this.loadedParameters = rowsParam;
            this.devID = devId;
            this.devctlr = devCtlr;
            this.nodeObj = station;
            this.cardNum = slotNum;
            InitRowColIndexTable();
            InitializeParameters();
            display(null);
        }

        /// <summary>
        /// Both keys map to -1, the RowColIndex given to the card-level parameters.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            this.rowColIndexTable.Add("CARDADDR", -1);
            this.rowColIndexTable.Add("SLTTYPE", -1);
        }

        /// <summary>
        /// Adds the card-level parameters. CARDADDR takes its text from the slot, so slot 3 gives
        /// CellValue and XmlInnerText "3" under node P1 at XmlIndex 0. SLTTYPE is fixed to "2"
        /// under node P2 at XmlIndex 1. Both cells are disabled.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter parameter;
            int temp;
            parameter = new Parameter();
            temp = this.cardNum;
            parameter.CellValue = temp.ToString();
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.XmlAttributes.Add("Type", "CARDADDR");
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CARDADDR"];
            parameter.XmlIndex = 0;parameter.XmlNodeName = "P1";
            parameter.Key = "CARDADDR";
            Parameters.Add("CARDADDR", parameter);

            parameter = new Parameter();
            parameter.CellValue = "2";
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.XmlAttributes.Add("Type", "SLTTYPE");
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["SLTTYPE"];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            parameter.Key = "SLTTYPE";
            Parameters.Add("SLTTYPE", parameter);
        }

        /// <summary>
        /// Only swaps the target grid; columns and rows are left to display or displayPopUp.
        /// </summary>
        public void setDataGridView(DataGridView dgv)
        {
            dataGridView = dgv;
        }

        /// <summary>
        /// Columns are added only while the grid has none, so repeated calls on one grid keep a
        /// single column set; fillRows still appends its rows each time.
        /// </summary>
        public void display(DataGridView dgv1)
        {
            if (dataGridView.ColumnCount == 0)  //initialize grid columns
            {
                dataGridView.Columns.Add(colRowNo, colRowNoText);
                dataGridView.Columns.Add(colBasicType, colBasicTypeText); //referred as TagName in Gateway
                dataGridView.Columns.Add(colMasterName, colMasterNameText);
                dataGridView.Columns.Add(colEvent, colEventText);
                dataGridView.Columns.Add(colDeadBand, colDeadBandText);
                dataGridView.Columns.Add(colScale, colScaleText);
                dataGridView.Columns.Add(colLOGIC, colLOGICText);
                dataGridView.Columns.Add(colNAME, colNAMEText);
                dataGridView.Columns.Add(colTDT, colTDTText);
                dataGridView.Columns.Add(colATTRIBUTE, colATTRIBUTEText);
                dataGridView.Columns.Add(colDIRECTION, colDIRECTIONText);
                dataGridView.Columns.Add(colQUALITYEN, colQUALITYENText);
                dataGridView.Columns.Add(colTIMEEN, colTIMEENText);
                dataGridView.Columns.Add(colUPDMETH, colUPDMETHText);
                dataGridView.Columns.Add(colUPDRATE, colUPDRATEText);

                // Sorting is turned off so rows stay in the order fillRows adds them.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }

            fillRows();
        }

        /// <summary>
        /// Returns the same grid it was given, which also becomes the card's dataGridView for later
        /// fillRows calls.
        /// </summary>
        public DataGridView displayPopUp(DataGridView dgv1)
        {
            // Only the first seven columns are shown in the pop-up. The columns are added without
            // checking, so the grid passed in should start empty.
            dataGridView = dgv1;
            dataGridView.Columns.Add(colRowNo, colRowNoText);
            dataGridView.Columns.Add(colBasicType, colBasicTypeText); //referred as TagName in Gateway
            dataGridView.Columns.Add(colMasterName, colMasterNameText);
            dataGridView.Columns.Add(colEvent, colEventText);
            dataGridView.Columns.Add(colDeadBand, colDeadBandText);
            dataGridView.Columns.Add(colScale, colScaleText);
            dataGridView.Columns.Add(colLOGIC, colLOGICText);
            // Pixel widths for the seven pop-up columns, matched by position to the order added
            // above.
            dataGridView.Columns[0].Width = 60;
            dataGridView.Columns[1].Width = 150;
            dataGridView.Columns[2].Width = 150;
            dataGridView.Columns[3].Width = 80;
            dataGridView.Columns[4].Width = 80;
            dataGridView.Columns[5].Width = 80;
            dataGridView.Columns[6].Width = 80;
            dataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            fillRows();
            return dataGridView;
        }

        /// <summary>
        /// Builds AIRow objects and adds one grid row per point, choosing the path from ChildList
        /// and loadedParameters as described at the top.
        /// </summary>
        private void fillRows()
        {
            AIRow DefaultRow;
            int j;
            int percentComplete;
            int rowIndex;
            Hashtable temp;
            // New card: nothing exists yet, so defaults are created and saved.
            if (this.ChildList.Count == 0 && this.loadedParameters.Count == 0)
            {
                // Row 0 is built with the last argument 2 and saved along with its alias and NAME
                // value, but it gets no grid row.
                DefaultRow = new AIRow(this, 0, cardNum, devID, 2);
                devctlr.SaveProfileRow(this.nodeObj.Elementkey, DefaultRow, false);//save to db 
                DefaultRow.savePointAliasName();  // save row no. alias points
                devctlr.UpdateXMLValue(DefaultRow, (Parameter)DefaultRow.Parameters["NAME"]);
                // A progress form stays open while the eight point rows are created and is closed
                // after the loop.
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress(Resource.addingaipoints, 2);
                for (j = 0; j < 8; j++)
                {
                    percentComplete = j + 1;
                    // Progress is (j+1)*100/8; for j = 3 the message says point 4 and the bar
                    // shows 50.
                    fclsPrgBar.UpdateProgress(Resource.addingaipoint + " " + percentComplete + "... ", (percentComplete * 100) / 8);
                    // Point rows are numbered 1 to 8 with the last argument 0; each is saved,
                    // aliased, has NAME written to XML, then is shown.
                    DefaultRow = new AIRow(this, percentComplete, cardNum, devID, 0);
                    devctlr.SaveProfileRow(this.nodeObj.Elementkey, DefaultRow, false);//save to db 
                    DefaultRow.savePointAliasName();  // save row no. alias points
                    devctlr.UpdateXMLValue(DefaultRow, (Parameter)DefaultRow.Parameters["NAME"]);
                    rowIndex = dataGridView.Rows.Add();
                    dgvCardFns.DisplayParameters(dataGridView, DefaultRow.Parameters, rowIndex, "FRTU");
                }
                fclsPrgBar.UpdateProgress("", 100);
                fclsPrgBar.CloseProgressBarForm();
            }
            else
            {
                if (this.loadedParameters.Count != 0)
                {
                    DefaultRow = null;
                    foreach (KeyValuePair<int, Hashtable> item in this.loadedParameters)
                    {
                        temp = item.Value;
                        // Each loaded row must hold a "PNO" Parameter whose XmlInnerText is
                        // numeric, or this cast and conversion throw.
                        var pid = Convert.ToInt32(((Parameter)(temp[colRowNo])).XmlInnerText);// read pid 
                        // A point ID of 65535 is rebuilt like the default row 0, takes the stored
                        // key as its row number and gets no grid row.
                        if (pid == 65535)
                        {
                            DefaultRow = new AIRow(this, 0, cardNum, devID, 2);
                            DefaultRow.RowNumber = Convert.ToInt32(item.Key);
                            foreach (DictionaryEntry param in DefaultRow.Parameters)
                            {
                                // Only keys present both in the new row and in the loaded data are
                                // compared; equal values are skipped and different ones are
                                // applied through ModifyParameter in LOAD mode.
                                if (temp.ContainsKey(param.Key))
                                {
                                    Parameter newRowParam = (Parameter)param.Value;
                                    Parameter loadedParam = (Parameter)temp[param.Key];
                                    if (newRowParam.XmlInnerText != loadedParam.XmlInnerText)
                                    {
                                        List<Parameter> fcParams;
                                        //ModifyParameter will update the XmlInnerText of all the Parameters related to  target data type and attribute
                                        //and will keep the XmlInnerText of all the Parameters which are not related to TDT and attribute unchnaged
                                        DefaultRow.ModifyParameter(newRowParam, loadedParam.XmlInnerText, out fcParams, UpdateType.LOAD);
                                    }
                                }
                            }
                            devctlr.SaveRTUProfileRow(this.nodeObj.Elementkey, DefaultRow, true);//save to Gateway only
                        }
                        else if (pid != 65535) //valid points
                        {
                            j = Convert.ToInt32(item.Key);
                            // Other rows use the dictionary key as row number and pass the loaded
                            // point ID to the constructor, then are saved and shown.
                            DefaultRow = new AIRow(this, j, cardNum, devID, pid, 0);
                            foreach (DictionaryEntry param in DefaultRow.Parameters)
                            {
                                if (temp.ContainsKey(param.Key))
                                {
                                    Parameter newRowParam = (Parameter)param.Value;
                                    Parameter loadedParam = (Parameter)temp[param.Key];
                                    if (newRowParam.XmlInnerText != loadedParam.XmlInnerText)
                                    {
                                        List<Parameter> fcParams;
                                        //ModifyParameter will update the XmlInnerText of all the Parameters related to  target data type and attribute
                                        //and will keep the XmlInnerText of all the Parameters which are not related to TDT and attribute unchnaged
                                        DefaultRow.ModifyParameter(newRowParam, loadedParam.XmlInnerText, out fcParams, UpdateType.LOAD);
                                    }
                                }
                            }
                            devctlr.SaveRTUProfileRow(this.nodeObj.Elementkey, DefaultRow, true);
                            rowIndex = dataGridView.Rows.Add();
                            dgvCardFns.DisplayParameters(dataGridView, DefaultRow.Parameters, rowIndex, "FRTU");
                        }
                        // A loaded row with SPLFN must also carry FUNC_ID, OFFSETNUM and TRIGON,
                        // or reading their Key throws; the special function is attached to the row
                        // just built in this pass.
                        if (temp.ContainsKey("SPLFN"))  //check for SPLFN parameter   
                        {
                            Hashtable splFnTemp = new Hashtable();  // add Special function parameters
                            Parameter splFnTxT = (Parameter)(temp["FUNC_ID"]);
                            splFnTemp.Add(splFnTxT.Key, splFnTxT);
                            splFnTxT = (Parameter)(temp["OFFSETNUM"]);
                            splFnTemp.Add(splFnTxT.Key, splFnTxT);
                            splFnTxT = (Parameter)(temp["TRIGON"]);
                            splFnTemp.Add(splFnTxT.Key, splFnTxT);
                            devctlr.LoadSpecialFunction(DefaultRow, splFnTemp, this.ProtocolType, Convert.ToInt32(((Parameter)temp["FUNC_ID"]).XmlInnerText));
                        }
                    }
                    // Cleared so a later display on this card shows ChildList rows instead of
                    // rebuilding from the loaded data.
                    this.loadedParameters.Clear();
                }
                else
                {
                    // Assumes ChildList holds AIRow entries at indexes 1 to 8; the row at index 0
                    // is not shown.
                    for (j = 1; j <= 8; j++)
                    {
                        DefaultRow = (AIRow)ChildList[j];
                        rowIndex = dataGridView.Rows.Add();
                        dgvCardFns.DisplayParameters(dataGridView, DefaultRow.Parameters, rowIndex, "FRTU");
                    }
                }
            }
        }

        /// <summary>
        /// Appends eight rows without clearing the grid first, setting only cells 0 and 1 to each
        /// point's PNO and TAGNAME text, so the grid needs at least two columns.
        /// </summary>
        public void displayOnline(DataGridView dgvOnline)
        {
            this.dataGridOnline = dgvOnline;
            for(int pointCount = 1; pointCount <= 8; pointCount++)
            {
                AIRow row = (AIRow)this.ChildList[pointCount];
                int rowIndex = this.dataGridOnline.Rows.Add();
                this.dataGridOnline.Rows[rowIndex].Cells[0].Value = ((Parameter)row.Parameters[colRowNo]).XmlInnerText.ToString();
                this.dataGridOnline.Rows[rowIndex].Cells[1].Value = ((Parameter)row.Parameters[colBasicType]).XmlInnerText.ToString();
            }
        }

        #region FOR GETTING POINT ID BY ROW NUMBER FROM FLEX RTU OBJECT
        /// <summary>
        /// Maps each child's RowNumber to the point ID parsed from its PNO text, reading
        /// ChildList[0] through ChildList[Count-1]; Hashtable.Add throws ArgumentException if two
        /// children share a RowNumber.
        /// </summary>
        public Hashtable getGatewayPointIDAndPoint()
        {
            Hashtable gatwayPointIDAndPoint = new Hashtable();
            for (int point = 0; point < this.ChildList.Count; point++)
            {
                AIRow parentRow = (AIRow)this.ChildList[point];
                int pid = Convert.ToInt32(((Parameter)parentRow.Parameters[colRowNo]).XmlInnerText);
                gatwayPointIDAndPoint.Add(parentRow.RowNumber, pid);
            }
            return gatwayPointIDAndPoint;
        }
        #endregion

        #region DML:Fill control
        /// <summary>
        /// Returns the target data type choices for a GPC code: "0" yields fourteen numeric types
        /// in alphabetical order, "2" yields BOOL only, and any other value, null included, yields
        /// an empty list.
        /// </summary>
        internal static ArrayList GetTargetDataTypeList(string GPC)
        {
            ArrayList TDT = new ArrayList();
            switch (GPC)
            {
                case "0":
                    TDT.Add(new ComboBoxRange("BYTE"));
                    TDT.Add(new ComboBoxRange("DINT"));
                    TDT.Add(new ComboBoxRange("DWORD"));
                    TDT.Add(new ComboBoxRange("INT"));
                    TDT.Add(new ComboBoxRange("LINT"));
                    TDT.Add(new ComboBoxRange("LREAL"));
                    TDT.Add(new ComboBoxRange("LWORD"));
                    TDT.Add(new ComboBoxRange("REAL"));
                    TDT.Add(new ComboBoxRange("SINT"));
                    TDT.Add(new ComboBoxRange("UDINT"));
                    TDT.Add(new ComboBoxRange("UINT"));
                    TDT.Add(new ComboBoxRange("ULINT"));
                    TDT.Add(new ComboBoxRange("USINT"));
                    TDT.Add(new ComboBoxRange("WORD"));
                    break;
                case "2":
                    TDT.Add(new ComboBoxRange("BOOL"));
                    break;
                default:
                    break;
            }
            return TDT;
        }
        #endregion
    }
}
