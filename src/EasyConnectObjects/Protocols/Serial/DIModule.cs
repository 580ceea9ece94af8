/*
 * Manages a card of digital input channels under a station. It builds the card's own address and
 * type parameters and fills a grid with one row per input point, either by creating default points
 * and saving each as a profile row or by rebuilding points and IO counters from saved parameter
 * tables, which are then listed in channel order. The constructors must run InitRowColIndexTable
 * before InitializeParameters, which reads grid indexes from that table, and call display last
 * because it builds the rows. ModifyParameter validates chatter and suppression values and toggles
 * which dependent cells are editable, returning those dependents so callers can refresh them.
 * addDesc and addRow join or split a point's tag name and description around the conString marker
 * to pair it with the next channel.
 */
#region Using System
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
#endregion Using System

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// To perform all the operations related to IO RTU 
    /// </summary>
    class DIModule : GenericObject
    {
		/// <summary>
		/// Each pair gives a grid column name and its header text; the same names serve as keys
		/// into a point's or the card's Parameters, as in sort, addRow and ModifyParameter.
		/// </summary>
		private const String colRowNo = "PNO";
		private const String colRowNoText = "IO Channel No.";
		private const String colBasicType = "TAGNAME";
		private const String colBasicTypeText = "Tag Name";
        private const String colMasterName = "DESC";
        private const String colMasterNameText = "Description";
        private const String colType = "Type";
        private const String colTypeText = "Type";
        private const String colDBTIME = "DBTIME";
        private const String colDBTIMEText = "Debounce Time(8-20ms)";
        private const String colEvent = "EVENT";
        private const String colEventText = "Enable Event";
        private const String colLOGIC = "LOGICEN";
        private const String colLOGICText = "Logic Enable";
        private const String colNAME = "NAME";
        private const String colNAMEText = "Name";
        private const String colTDT = "TDT";
        private const String colTDTText = "Target Data Type";
        private const String colATTRIBUTE = "ATTRIBUTE";
        private const String colATTRIBUTEText = "Attribute";
		private const String colDIRECTION = "DIRECTION";
		private const String colDIRECTIONText = "Direction";
        private const String colQUALITYEN = "QUALITYEN";
        private const String colQUALITYENText = "Enable Quality";
        private const String colTIMEEN = "TIMEEN";
        private const String colTIMEENText = "Enable Time";
        private const String colUPDMETH = "UPDMETH";
        private const String colUPDMETHText = "Update Mode";
        private const String colUPDRATE = "UPDRATE";
        private const String colUPDRATEText = "Update Rate (0-65535 msec)";
        private const String colENCNTR = "ENCNTR";
        private const String colENCNTRText = "IO Counter";
        private const String colINVINPUT = "INVINPUT";
        private const String colINVINPUTText = "Invert Input";
        private const String colCHTRINTVL = "CHTRINTVL";
        private const String colCHTRINTVLText = "Chatter Interval(1-10)";
        private const String colNUMCHTR = "NUMCHTR";
        private const String colNUMCHTRText = "Number of Chatters(1-25)";
        private const String colENIPSUPN = "ENIPSUPN";
        private const String colENIPSUPNText = "Enable Intermediate Suppression";
        private const String colIPSUPNINTVL = "IPSUPNINTVL";
        private const String colIPSUPNINTVLText = "Intermediate Suppression Period (0 - 65535 msec)";

        /// <summary>
        /// Grid showing one row per point; the constructors and displayPopUp replace it with the
        /// grid they are given.
        /// </summary>
        public DataGridView dataGridView = new DataGridView();
        public DataGridView dataGrid = new DataGridView();
        /// <summary>
        /// Set by displayOnline, which fills it with channel number and tag name per point.
        /// </summary>
        public DataGridView dataGridOnline;
        /// <summary>
        /// Saved point tables keyed by profile row number; fillRows consumes them once and then
        /// clears the dictionary, so later calls only re-list ChildList.
        /// </summary>
        public Dictionary<int, Hashtable> loadedParameters = new Dictionary<int,Hashtable>();
        /// <summary>
        /// Number of default points fillRows creates for a new card: 16 from the deployment
        /// constructor, or the saved count when loading.
        /// </summary>
        public int childNum = 0;
        public int cardNum;
        public GenericObject nodeObj;
        public String devID = null;
        DeviceController devctlr;
        /// <summary>
        /// Marker that joins a point's own tag name or description with its paired point's text;
        /// addDesc writes it and addRow splits on it.
        /// </summary>
        public String conString = "@Veldario@";
        /// <summary>
        /// Grid positions of card-level parameters, filled by InitRowColIndexTable;
        /// InitializeParameters reads it, so it must exist first.
        /// </summary>
        Dictionary<String, int> rowColIndexTable;
        /// <summary>
        /// Saved card parameters; during a LOAD update ModifyParameter reads the number of chatters
        /// from here instead of the live parameter.
        /// </summary>
        Hashtable diParams = new Hashtable();

        /// <summary>
        /// Constructor to create card object at the time of deployment
        /// </summary>
        /// <param name="station">MasterStation station object</param>
        /// <param name="dgv">Datagridview to display icon in objects view tree</param>
        /// <param name="dgvParameters">Datagridview to display parameters</param>
        /// <param name="slotNum">Slot number of the card</param>
        public DIModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, DataGridView dgvParameters, int slotNum, string devId)
        {
            dataGridView = dgv;
            devID = devId;
            // A newly deployed card gets 16 default points, created by fillRows through display.
            childNum = 16;
            devctlr = devCtlr;
            nodeObj = station;
            ElementType = EasyConnect.GlobalData.ElementType.Card;
            dataGrid = dgvParameters;
            cardNum = slotNum;
            InitRowColIndexTable();
            InitializeParameters();
            // The argument is ignored; display always works on dataGridView, so the grid must be
            // set before this call.
            display(null);
        }

        /// <summary>
        /// Constructor to create card object at the time loading the project
        /// </summary>
        /// <param name="station">MasterStation station object</param>
        /// <param name="dgv">Datagridview to display icon in objects view tree</param>
        /// <param name="dgvParameters">Datagridview to display parameters</param>
        /// <param name="slotNum">Slot number of the card</param>
        public DIModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, DataGridView dgvParameters, int slotNum, Hashtable cardParms, string devId, 
                               int childCount, Dictionary<int, Hashtable> rowsParam)
        {
            dataGridView = dgv;
            devID = devId;
            nodeObj = station;
            devctlr = devCtlr;
            // Stored before any replay below, because ModifyParameter in LOAD mode reads NUMCHTR
            // from diParams.
            diParams = cardParms;
            childNum = childCount;
            ElementType = EasyConnect.GlobalData.ElementType.Card;
            dataGrid = dgvParameters;
            cardNum = slotNum;
            InitRowColIndexTable();
            InitializeParameters();
            // Assigned after InitializeParameters and before display, so fillRows sees saved rows
            // and rebuilds them instead of creating defaults.
            loadedParameters = rowsParam;
            List<Parameter> changedParams;
            // Replays each saved card value that differs from its default through ModifyParameter,
            // so dependent ranges and enabled states follow. Every key in Parameters must exist in
            // cardParms; a missing key yields null and the comparison throws.
            foreach (Parameter cardParm in this.Parameters.Values)
            {
                Parameter savedCardParam = (Parameter)cardParms[cardParm.Key];
                if (cardParm.XmlInnerText != savedCardParam.XmlInnerText)
                    this.ModifyParameter(cardParm, savedCardParam.XmlInnerText, out changedParams, UpdateType.LOAD);
            }
            
            // Rows are built only after the saved card values are in place.
            display(null);
            Parameter lmbRadioSwitch1;
            // For an FRTU station, its LRSWITCHIO parameter is passed back through the station's
            // ModifyParameter with an empty value in LOAD mode, after this card's points exist.
            if (station is FRTUMasterStation)
            {
                lmbRadioSwitch1 = (Parameter)station.Parameters["LRSWITCHIO"];
                if (lmbRadioSwitch1 != null)
                    station.ModifyParameter(lmbRadioSwitch1, string.Empty, out changedParams, UpdateType.LOAD);
            }
        }

        /// <summary>
        /// Initialize row number/column index for card parameters
        /// </summary>
        void InitRowColIndexTable()
        {
            // Both card parameters get -1 as grid position; the ENCHTR entry is not read by
            // InitializeParameters.
            rowColIndexTable = new Dictionary<String, int>();
            rowColIndexTable.Add("ENCHTR", -1);
            rowColIndexTable.Add("CARDADDR", -1);
            rowColIndexTable.Add("SLTTYPE", -1);
        }


        /// <summary>
        /// Method to initialize default card parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Initialize the card address parameter
            Parameter cardAddress = new Parameter();
            // The card address equals the slot number, e.g. slot 3 gives CellValue and
            // XmlInnerText "3".
            Int32 slotNumTemp = cardNum ;
            cardAddress.CellValue = slotNumTemp.ToString();
            // The address is shown but cannot be edited.
            cardAddress.IsCellEnabled = false;
            cardAddress.IsHeading = false;
            cardAddress.XmlAttributes.Add("Type", "CARDADDR");
            cardAddress.XmlInnerText = slotNumTemp.ToString();
            cardAddress.RowColIndex = this.rowColIndexTable["CARDADDR"];
            // XmlIndex 0 and node name P1 (and 1 and P2 below) fix where each card parameter goes
            // in the saved XML.
            cardAddress.XmlIndex = 0;
            cardAddress.XmlNodeName = "P1";
            cardAddress.Key = "CARDADDR";
            this.Parameters.Add("CARDADDR", cardAddress);

            // Initialize the card type parameter
            cardAddress = new Parameter();
            cardAddress.CellValue = "1";
            cardAddress.IsCellEnabled = false;
            cardAddress.IsHeading = false;
            cardAddress.XmlAttributes.Add("Type", "SLTTYPE");
            cardAddress.XmlInnerText = "1";
            cardAddress.RowColIndex = this.rowColIndexTable["SLTTYPE"];
            cardAddress.XmlIndex = 1;
            cardAddress.XmlNodeName = "P2";
            cardAddress.Key = "SLTTYPE";
            this.Parameters.Add("SLTTYPE", cardAddress);
        }

        /// <summary>
        /// Method used to display card parameters in the data grid view
        /// </summary>
        public void Intialize()
        {

            // Shows the card-level parameters vertically in dataGrid; display and displayPopUp
            // call this after the point rows are filled.
            dgvCardFns.DisplayVerticalParam(this.dataGrid, this.Parameters);
        }

        /// <summary>
        /// Mehtod to handle modify of parameter value
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects dependent parameters whose range or enabled state changed so the caller can
            // redraw them; it stays empty for keys not handled here.
            changedParamList = new List<Parameter>();

            Parameter numCntr;
            // The four numeric keys are range-checked by ValidateParam first; a failed check
            // returns false and leaves the stored value unchanged.
            if (param.Key == colDBTIME || param.Key == colNUMCHTR ||
                param.Key == colCHTRINTVL || param.Key == colIPSUPNINTVL)
            {
                if (!dgvCardFns.ValidateParam(param, newXmlValue))
                    return false;

                // The chatter interval caps the number of chatters at five times the interval. For
                // example, interval 3 allows up to 15; with 20 chatters already set, the new
                // interval is rejected.
                if (param.Key == colCHTRINTVL)
                {
                    numCntr = (Parameter)this.Parameters[colNUMCHTR];
                    short intVal = Convert.ToInt16(newXmlValue);
                    double maxVal = intVal * 5;
                    int cntrVal = 0;
                    // During LOAD the current count comes from the saved diParams; otherwise from
                    // the live NUMCHTR parameter.
                    if (mode == UpdateType.LOAD)
                    {
                        cntrVal = Convert.ToInt16(((Parameter)diParams[colNUMCHTR]).XmlInnerText);
                    }
                    else
                    {
                        cntrVal = Convert.ToInt16(numCntr.XmlInnerText);
                    }
                    if (cntrVal > (int)intVal * 5)
                    {
                        MessageBox.Show(Resource.numberofchattersisgreaterthanthesupportedrangeforthegivenchatterinterval);
                        // On rejection the cell is reset to the stored value and redrawn, so the
                        // grid does not keep the rejected interval.
                        param.CellValue = param.XmlInnerText;
                        dgvCardFns.changeVerticalCellValue(this.dataGrid, param.RowColIndex, param);
                        return false;
                    }
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                    // NUMCHTR's allowed range becomes 1 to interval*5, and NUMCHTR is returned so
                    // the caller can update its editor.
                    numCntr.DisplayList.Clear();
                    numCntr.DisplayList.Add(new TextBoxRange(1, maxVal));
                    changedParamList.Add(numCntr);
                }
                // Stores the value for all four numeric keys, including debounce time and
                // suppression period.
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
            }
            // Enabling intermediate suppression, given as "True" or "1", makes the period cell
            // editable; any other value locks it.
            if (param.Key == colENIPSUPN)
            {
                Parameter suppIntprd = (Parameter)this.Parameters[colIPSUPNINTVL];
                if (newXmlValue == "True" || newXmlValue == "1")
                    suppIntprd.IsCellEnabled = true;
                else
                    suppIntprd.IsCellEnabled = false;
                param.CellValue = param.GetDisplayValue(newXmlValue);
                // GetXmlValue converts the incoming value to its stored form, so "True" and "1"
                // can both be accepted.
                param.XmlInnerText = param.GetXmlValue(newXmlValue);
                changedParamList.Add(suppIntprd);
           }
            // Enabling chatter detection unlocks both the number of chatters and the chatter
            // interval; disabling locks both.
            if (param.Key == "ENCHTR")
            {
                numCntr = (Parameter)this.Parameters[colNUMCHTR];
                Parameter chtIntv = (Parameter)this.Parameters[colCHTRINTVL];
                if (newXmlValue == "True" || newXmlValue == "1")
                {
                    numCntr.IsCellEnabled = true;
                    chtIntv.IsCellEnabled = true;
                }
                else
                {
                    numCntr.IsCellEnabled = false;
                    chtIntv.IsCellEnabled = false;
                }
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = param.GetXmlValue(newXmlValue);
                changedParamList.Add(numCntr);
                changedParamList.Add(chtIntv);
            }

            // Keys not matched above also return true, without storing the new value in this
            // method.
            return true;
        }

        /// <summary>
        /// Method to set data grid view
        /// </summary>
        /// <param name="dgv">dgv object</param>
        public void setDataGridView(DataGridView dgv)
        {
            this.dataGridView = dgv;
        }

        /// <summary>
        /// Method to display the device in the data grid view
        /// </summary>
        public void display(DataGridView dgv1)
        {
            // Columns are added only while the grid has none, so repeated calls reuse them, but
            // each call appends rows.
            if (this.dataGridView.ColumnCount == 0)
            {
                this.dataGridView.Columns.Add(colRowNo, colRowNoText);
                this.dataGridView.Columns.Add(colBasicType, colBasicTypeText);
                this.dataGridView.Columns.Add(colMasterName, colMasterNameText);
                // The Type column uses its header text as its name; both strings are the same.
                this.dataGridView.Columns.Add(colTypeText, colTypeText);
                this.dataGridView.Columns.Add(colDBTIME, colDBTIMEText);
                this.dataGridView.Columns.Add(colEvent, colEventText);
                this.dataGridView.Columns.Add(colNUMCHTR, colNUMCHTRText);
                this.dataGridView.Columns.Add(colCHTRINTVL, colCHTRINTVLText);
                this.dataGridView.Columns.Add(colENIPSUPN, colENIPSUPNText);
                this.dataGridView.Columns.Add(colIPSUPNINTVL, colIPSUPNINTVLText);
                this.dataGridView.Columns.Add(colLOGIC, colLOGICText);
                this.dataGridView.Columns.Add(colNAME, colNAMEText);
                this.dataGridView.Columns.Add(colTDT, colTDTText);
                this.dataGridView.Columns.Add(colATTRIBUTE, colATTRIBUTEText);
                this.dataGridView.Columns.Add(colDIRECTION, colDIRECTIONText);
                this.dataGridView.Columns.Add(colQUALITYEN, colQUALITYENText);
                this.dataGridView.Columns.Add(colTIMEEN, colTIMEENText);
                this.dataGridView.Columns.Add(colUPDMETH, colUPDMETHText);
                this.dataGridView.Columns.Add(colUPDRATE, colUPDRATEText);
                this.dataGridView.Columns.Add(colENCNTR, colENCNTRText);
                this.dataGridView.Columns.Add(colINVINPUT, colINVINPUTText);

                // The loop variable is a column index; sorting is disabled on every column so the
                // grid keeps the order in which rows are added.
                for (int rowIndex = 0; rowIndex < this.dataGridView.Columns.Count; rowIndex++)
                    this.dataGridView.Columns[rowIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Point rows are filled first, then the card parameters in the second grid.
            fillRows();
            Intialize();
        }

        /// <summary>
        /// Method to display the device in the data grid view called by link module
        /// </summary>
        public DataGridView displayPopUp(DataGridView dgv1)
        {
            // Replaces dataGridView with the given grid and adds only the first six columns, on
            // every call.
            dataGridView = dgv1;
            this.dataGridView.Columns.Add(colRowNo, colRowNoText);
            this.dataGridView.Columns.Add(colBasicType, colBasicTypeText);
            this.dataGridView.Columns.Add(colMasterName, colMasterNameText);
            this.dataGridView.Columns.Add(colTypeText, colTypeText);
            this.dataGridView.Columns.Add(colDBTIME, colDBTIMEText);
            this.dataGridView.Columns.Add(colEvent, colEventText);

            // Fixed widths and no sorting are set only for the first four columns.
            this.dataGridView.Columns[0].Width = 60;
            this.dataGridView.Columns[1].Width = 145;
            this.dataGridView.Columns[2].Width = 145;
            this.dataGridView.Columns[3].Width = 120;

            this.dataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            fillRows();
            Intialize();
            // Returns the same grid it just filled.
            return this.dataGridView;
        }

        /// <summary>
        /// Method to fill the rows in the data grid view
        /// </summary>
        public void fillRows()
        {
            DIRow child = null;

            // A new card with no saved rows gets a row-0 entry plus childNum points numbered from
            // 1, each saved as a profile row and shown as it is created.
            if (this.ChildList.Count == 0 && loadedParameters.Count == 0)
            {
                // default pnts for lmb if it not loaded
                child = new DIRow(this.devctlr, this, 0, cardNum, devID);

                // The row-0 entry is saved but gets no grid row.
                devctlr.SaveProfileRow(nodeObj.Elementkey, (Row)child, false);
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress(Resource.addingdipoints, 2);
                for (int counter = 0; counter < this.childNum; counter++)
                {
                    int i = counter + 1;
                    // Progress is the share of points done, e.g. point 4 of 16 gives 4*100/16 = 25
                    // percent.
                    fclsPrgBar.UpdateProgress(Resource.addingdipoint + " " + i + "... ", i * 100 / this.childNum);
                    child = new DIRow(this.devctlr, this, i, cardNum, devID);

                    // Add a row to the card display table
                    int rowindex = dataGridView.Rows.Add();
                    devctlr.SaveProfileRow(nodeObj.Elementkey, (Row)child, false);
                    // The alias and the NAME value are saved before the row is displayed.
                    child.savePointAliasName();
                    devctlr.UpdateXMLValue(child, (Parameter)child.Parameters["NAME"]);
                    dgvCardFns.DisplayParameters(this.dataGridView, child.Parameters, rowindex, "FRTU");
                }
                fclsPrgBar.UpdateProgress("", 100);
                fclsPrgBar.CloseProgressBarForm();
            }
            else if (loadedParameters.Count != 0)
            {            
                child = null;           
                // In the loaded case, each entry's saved PNO decides whether it becomes the row-0
                // entry, a channel point or an IO counter.
                int rowWithPointNo = 0;
                List<Parameter> changedList;
                foreach (KeyValuePair<int, Hashtable> lmbParam in loadedParameters)
                {
                    Hashtable savedLmbParams = lmbParam.Value;
                    rowWithPointNo = Convert.ToInt32(((Parameter)savedLmbParams[colRowNo]).XmlInnerText);
                    // 65535 marks the card's row-0 entry; it is rebuilt as channel 0 and given the
                    // saved profile row number from the dictionary key.
                    if(rowWithPointNo == 65535)
                    {
                        child = new DIRow(this.devctlr, this, 0, cardNum, devID);
                        child.RowNumber = Convert.ToInt32(lmbParam.Key);
                        foreach (DictionaryEntry param in child.Parameters)
                        {
                            if (savedLmbParams.ContainsKey(param.Key))
                            {
                                Parameter pre = (Parameter)param.Value;
                                Parameter saved = (Parameter)savedLmbParams[param.Key];
                                // Only values that differ from the fresh row's defaults are
                                // replayed, through ModifyParam in LOAD mode.
                                if (pre.XmlInnerText != saved.XmlInnerText)
                                    child.ModifyParam(pre, saved.XmlInnerText, out changedList, UpdateType.LOAD, (rowWithPointNo - 1));
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, child, true);
                    }
                   else if (rowWithPointNo != 65535 && rowWithPointNo < 100)
                   {
                        // A PNO below 100 is a channel point; it is rebuilt at its saved profile
                        // row with its saved channel number.
                        int rowToLoadIn = Convert.ToInt32(lmbParam.Key);
                        child = new DIRow(this.devctlr, this, rowToLoadIn, cardNum, devID, rowWithPointNo);
                        foreach (DictionaryEntry param in child.Parameters)
                        {
                            if (savedLmbParams.ContainsKey(param.Key))
                            {
                                Parameter pre = (Parameter)param.Value;
                                Parameter saved = (Parameter)savedLmbParams[param.Key];
                                if (pre.XmlInnerText != saved.XmlInnerText)
                                    child.ModifyParam(pre, saved.XmlInnerText, out changedList, UpdateType.LOAD, (rowWithPointNo - 1));
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, child, true);
                        // A Double Indication point also calls addRow in load mode to build its
                        // paired next channel from the combined tag name and description.
                        if (((Parameter)child.Parameters["TYPE"]).XmlInnerText.ToString() == "Double Indication")
                        {
                            addRow(Convert.ToInt32(((Parameter)child.Parameters[colRowNo]).XmlInnerText), true);
                        }
                    }
                    else if(rowWithPointNo > 100)
                    {
                        // A PNO above 100 is an IO counter for channel PNO-100, e.g. 103 belongs
                        // to channel 3.
                        int rowToLoadIn = Convert.ToInt32(lmbParam.Key);
                        int pointRow = rowWithPointNo - 100;
                        Row ioCounter = null;
                        // The counter is tied to the channel row already loaded in this pass, so
                        // its channel must come before it in loadedParameters; otherwise the
                        // counter is skipped.
                        foreach (Row row in this.ChildList)
                        {
                            if (((Parameter)row.Parameters[colRowNo]).XmlInnerText == pointRow.ToString())
                            {
                                ioCounter = (Row)row;
                                break;
                            }
                        }
                        if (ioCounter == null)
                            continue;

                        IOCounter cntr = new IOCounter(this.nodeObj, ioCounter, rowToLoadIn);
                        foreach (DictionaryEntry param in cntr.Parameters)
                        {
                            if (savedLmbParams.ContainsKey(param.Key))
                            {
                                Parameter pre = (Parameter)param.Value;
                                Parameter saved = (Parameter)savedLmbParams[param.Key];
                                if (pre.XmlInnerText != saved.XmlInnerText)
                                    cntr.ModifyParameter(pre, saved.XmlInnerText, out changedList, UpdateType.LOAD);
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, cntr, true);
                        // Each channel row is registered with at most one counter in the
                        // controller's addedCounterRows.
                        if (!devctlr.addedCounterRows.ContainsKey(ioCounter.Elementkey))
                            devctlr.addedCounterRows.Add(ioCounter.Elementkey, cntr);
                    }

                    // An entry with SPLFN must also hold FUNC_ID, OFFSETNUM and TRIGON; these are
                    // applied to child, the point built most recently in this loop.
                    if (savedLmbParams.ContainsKey("SPLFN"))
                    {
                        Hashtable htSpFn = new Hashtable();
                        Parameter splFn = (Parameter)savedLmbParams["FUNC_ID"];
                        htSpFn.Add(splFn.Key, splFn);
                        splFn = (Parameter)savedLmbParams["OFFSETNUM"];
                        htSpFn.Add(splFn.Key, splFn);
                        splFn = (Parameter)savedLmbParams["TRIGON"];
                        htSpFn.Add(splFn.Key, splFn);
                        devctlr.LoadSpecialFunction(child, htSpFn, ProtocolType, Convert.ToInt32(((Parameter)savedLmbParams["FUNC_ID"]).XmlInnerText));
                    }
                }
                // Loaded points get their grid rows only here, in channel order; clearing
                // loadedParameters makes later calls take the last branch.
                sort();
                loadedParameters.Clear();
            }

            else
            {
                // Nothing to create or load: the existing children are shown in channel order.
                sort();
            } 
        }

        /// <summary>
        /// Method to sort the rows 
        /// </summary>
        public void sort()
        {
            // Picks the children whose PNO is 1 to 16, in that order; other channel numbers, such
            // as the row-0 entry, get no grid row.
            List<DIRow> al = new List<DIRow>();
            for (int i = 1; i <= 16; i++)
            {
                foreach (DIRow child in this.ChildList)
                {
                    if(((Parameter)child.Parameters[colRowNo]).XmlInnerText.ToString() == i.ToString())
                    {
                        al.Add(child);
                    }
                }
            }
            // Appends rows without clearing existing ones.
            for (int j = 0; j < (al.Count); j++)
            {
                DIRow child = al[j];
                // Add a row to the card display table
                int rowindex = dataGridView.Rows.Add();
                dgvCardFns.DisplayParameters(this.dataGridView, child.Parameters, rowindex, "FRTU");
            }
        }

        /// <summary>
        /// false makes the cell read-only and grey; true makes it editable with the normal window
        /// colour.
        /// </summary>
        private void editCell(bool type, int rowIndex, int colIndex)
        {
            if (type == false)
            {
                this.dataGridView.Rows[rowIndex].Cells[colIndex].ReadOnly = true;
                this.dataGridView.Rows[rowIndex].Cells[colIndex].Style.BackColor = Color.LightGray;
                this.dataGridView.Rows[rowIndex].Cells[colIndex].Style.SelectionBackColor = Color.LightGray;
            }
            else
            {
                this.dataGridView.Rows[rowIndex].Cells[colIndex].ReadOnly = false;
                this.dataGridView.Rows[rowIndex].Cells[colIndex].Style.BackColor = SystemColors.Window;
                this.dataGridView.Rows[rowIndex].Cells[colIndex].Style.SelectionBackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Method to display online values
        /// </summary>

        public void displayOnline(DataGridView dgvOnline)
        {
            dataGridOnline = dgvOnline;
            for (int index = 1; index <= this.childNum; index++)
            {
                // Reads ChildList positions 1 to childNum, skipping position 0, so ChildList needs
                // at least childNum+1 entries.
                DIRow child = (DIRow)this.ChildList[index];

                // Add a row to the  display table
                int rowindex = dataGridOnline.Rows.Add();

                // Each online row shows the channel number and the tag name.
                dataGridOnline.Rows[rowindex].Cells[0].Value = ((Parameter)child.Parameters[colRowNo]).XmlInnerText.ToString();
                dataGridOnline.Rows[rowindex].Cells[1].Value = ((Parameter)child.Parameters[colBasicType]).XmlInnerText.ToString();


            }
        }

        /// <summary>
        /// Maps profile row number to channel number for this card's points among the station's
        /// children; points with row number 0 are left out.
        /// </summary>
        public Hashtable getGatewayPointIDAndPoint()
        {
            Hashtable pntsInfo = new Hashtable();
            foreach(GenericObject g in nodeObj.ChildList)
            {
                if(ChildList.Contains(g))
                {
                    DIRow child = (DIRow)g;
                    int row = Convert.ToInt32(((Parameter)child.Parameters[colRowNo]).XmlInnerText);
                    // Hashtable.Add throws if two points share a row number.
                    if(child.RowNumber != 0) pntsInfo.Add(child.RowNumber, row);

                }
            }
            return pntsInfo;
        }

        /// <summary>
        /// Finds the point with channel pno and the point with the next channel; both must exist,
        /// since a missing one is dereferenced below.
        /// </summary>
        public void addRow(int pno, bool load)
        {
            DIRow readyNVRow = null;
            DIRow child = null;
            List<Parameter> changedParam = new List<Parameter>();
            foreach (GenericObject g in ChildList)
            {
                DIRow pnt = (DIRow)g;
                if (((Parameter)pnt.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                {
                    child = pnt;
                    break;
                }
            }
            pno++;
            foreach (GenericObject g in ChildList)
            {
                DIRow pnt = (DIRow)g;
                if (((Parameter)pnt.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                {
                    readyNVRow = pnt;
                    break;
                }
            }
            // In load mode a new DIRow for the next channel is built from the tag name and
            // description cut at the marker.
            if (load)
            {

                string tagname = ((Parameter)child.Parameters[colBasicType]).XmlInnerText.ToString();
                string desc = ((Parameter)child.Parameters[colMasterName]).XmlInnerText.ToString();
                if (tagname.Contains(this.conString))
                {
                    tagname = tagname.Substring(tagname.IndexOf(this.conString) + 7);
                }
                if (desc.Contains(this.conString))
                {
                    desc = desc.Substring(desc.IndexOf(this.conString) + 7);
                }
                DIRow row = new DIRow(devctlr, this, 0, cardNum, devID, pno, tagname, desc, true);
            }
            else
            {
                // Otherwise the pairing is undone: for example, tag "A", then the marker, then "B"
                // becomes "A" and is saved on the point.
                string tagname = ((Parameter)child.Parameters[colBasicType]).XmlInnerText.ToString();
                if (tagname.Contains(this.conString))
                {
                    tagname = tagname.Substring(0, tagname.IndexOf(this.conString));
                }
                child.ModifyParameter((Parameter)child.Parameters[colBasicType], tagname, out changedParam, UpdateType.MODIFY);
                string desc = ((Parameter)child.Parameters[colMasterName]).XmlInnerText.ToString();
                if (desc.Contains(this.conString))
                {
                    desc = desc.Substring(0, desc.IndexOf(this.conString));
                }
                child.ModifyParameter((Parameter)child.Parameters[colMasterName], desc, out changedParam, UpdateType.MODIFY);
                child.Save(child.Parent, child.RowNumber, true);
                // The next channel's point gets a fresh profile row number and is saved as its own
                // profile row.
                readyNVRow.RowNumber = devctlr.ConverterObj.GetNextProfileRowNo(1, true, readyNVRow);
                devctlr.SaveRTUProfileRow(nodeObj.Elementkey, readyNVRow, true);
            }

        }

        /// <summary>
        /// Appends the paired point's tag name and description after the marker on channel pno,
        /// first dropping any earlier paired part. For example, "A", marker, "B" with tagName "C"
        /// becomes "A", marker, "C".
        /// </summary>
        public void addDesc(int pno, string tagName, string desc)
        {
            foreach (DIRow child in ChildList)
            {
                if(Convert.ToInt32(((Parameter)child.Parameters[colRowNo]).XmlInnerText) == pno )
                {
                    string tagname = ((Parameter)child.Parameters[colBasicType]).XmlInnerText.ToString();
                    string vlan_desc = ((Parameter)child.Parameters[colMasterName]).XmlInnerText.ToString();
                    if (tagname.Contains(this.conString))
                    {
                        tagname = tagname.Substring(0, tagname.IndexOf(this.conString));
                    }
                    ((Parameter)child.Parameters[colBasicType]).XmlInnerText = tagname + conString + tagName;
                    if (vlan_desc.Contains(this.conString))
                    {
                        vlan_desc = vlan_desc.Substring(0, vlan_desc.IndexOf(this.conString));
                    }
                    ((Parameter)child.Parameters[colMasterName]).XmlInnerText = vlan_desc + conString + desc;
                    List<Parameter> changedParam = new List<Parameter>();
                    // Both changed values go through the controller's ModifyParameter so it
                    // records the update for this point.
                    foreach (Parameter param in child.Parameters.Values)
                    {
                        if (param.Key == colBasicType || param.Key == colMasterName)
                            devctlr.ModifyParameter(child.Elementkey, param, param.XmlInnerText, out changedParam, UpdateType.MODIFY);
                    }
                   
                    // Only the first point with that channel is changed.
                    break;
                }
            }
        }

        /// <summary>
        /// GPC "1" yields a single BOOL choice; any other value yields an empty list.
        /// </summary>
        internal static ArrayList GetTargetDataTypeList(string GPC)
        {
            ArrayList TGDT = new ArrayList();

            switch (GPC)
            {
                case "1":
                    TGDT.Add(new ComboBoxRange("BOOL"));
                    break;
                default: break;

            }
            return TGDT;
        }
    }
}
