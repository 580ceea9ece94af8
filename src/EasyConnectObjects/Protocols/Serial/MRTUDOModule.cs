/*
 * Builds the channel grid for a card of six digital-output channels on a serial RTU station, and
 * creates the card's rows either fresh or from previously loaded parameter tables. Both
 * constructors set card number 2, the station and the device ID, then call display, which adds the
 * column set once and hands off to fillRows. fillRows takes one of three paths: it creates six new
 * channels with companion rows, or rebuilds channels and IO counters from loadedParameters and
 * then clears it, or redraws the existing children in channel order. addRow, addDoRow and addDesc
 * maintain paired rows and the conString-joined tag and description text, and fill the
 * controller's shared addedDORow and addedCounterRows dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Card object whose children are channel rows; sort, addRow, addDesc and displayOnline cast
    /// every ChildList entry to MRTUDORow, so other child types there would make those casts throw.
    /// </summary>
    internal class MRTUDOModule : GenericObject
    {
        /// <summary>
        /// Each key is used as a DataGridView column name in display, and several (PNO, TAGNAME,
        /// DESC, OT, NAME) are also used here as keys into a row's Parameters hashtable; each key
        /// is paired with its header text.
        /// </summary>
        private const string colRowNo = "PNO";
        private const string colRowNoText = "IO Channel No.";
        private const string colOT = "OT";
        private const string colOTText = "Object Type";
        private const string colCommType = "COMMTYPE";
        private const string colCommTypeText = "Pulse Mode";
        private const string colPulseDuration = "ONTIME";
        /// <summary>
        /// The ranges in header texts are display text only; nothing in this class checks values
        /// against them.
        /// </summary>
        private const string colPulseDurationText = "Pulse Duration  (200 – 300000 msec)";
        private const string colEnep = "ENEP";
        private const string colEnepText = "Event Point";
        private const string colLRCHKENABLE = "LRCHKENABLE";
        private const string colLRCHKENABLEText = "Inbuilt LR Check Enable";
        private const string colEnfb = "ENFB";
        private const string colEnfbText = "Feedback";
        private const string colFbaddr = "FBADDR";
        private const string colFbaddrText = "Feedback Address";
        private const string colCmdtout = "CMDTOUT";
        private const string colCmdtoutText = "Command Timeout(40 - 65535 msec)";
        private const string colTAGNAME = "TAGNAME";
        private const string colTAGNAMEText = "Tag Name";
        private const string colDESC = "DESC";
        private const string colDESCText = "Description";
        private const string colLCMD = "LOCALCMD";
        private const string colLCMDText = "Local Command Support";
        private const string colOCI = "OPENCMD";
        private const string colOCIText = "Open Command Input";
        private const string colCCI = "CLOSECMD";
        private const string colCCIText = "Close Command Input";
        private const string colCMDD = "CMDDELAY";
        private const string colCMDDText = "Command Delay(2–500 sec)";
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
        private const string colOnPulseTimeText = "ON Pulse Duration (0 – 300000 msec)";
        private const string colOffPulseTime = "PULSEOFFTIME";
        private const string colOffPulseTimeText = "OFF Pulse Duration (0 – 300000 msec)";

        private const string colIsSelReqired = "SELREQ";
        private const string colIsSelReqiredText = "Is Select Required";

        /// <summary>
        /// The grid passed to the constructor; dataGridOnline is set only when displayOnline is
        /// called.
        /// </summary>
        public DataGridView dataGridView;
        public DataGridView dataGridOnline;
        public int cardNum;
        public GenericObject nodeObj;
        private DeviceController devctlr;
        /// <summary>
        /// Keyed by row index, each value maps parameter keys to Parameter objects; a non-empty
        /// dictionary selects the load path in fillRows, which clears it at the end.
        /// </summary>
        public Dictionary<int, Hashtable> loadedParameters = new Dictionary<int, Hashtable>();

        public int childNum = 0;
        public string devID = null;
        /// <summary>
        /// Separator that addDesc places between a row's own tag or description text and appended
        /// text; addRow cuts the combined text at this separator.
        /// </summary>
        public string conString = "@Veldario@";

        /// <summary>
        /// Constructor for a new card: loadedParameters stays empty, so display creates the six
        /// default channels when ChildList is empty, and otherwise only redraws.
        /// </summary>
        public MRTUDOModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, string devId)
        {
            this.dataGridView = new DataGridView();
            this.dataGridView = dgv;

            this.devID = devId;
            this.childNum = 6;

            devctlr = devCtlr;
            nodeObj = station;
            cardNum = 2;

            ElementType = ElementType.Card;
            display(null);
        }

        /// <summary>
        /// The rowParams dictionary is stored as given, not copied, so the Clear at the end of the
        /// fillRows load path also empties the caller's dictionary.
        /// </summary>
        public MRTUDOModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, string devId, Dictionary<int, Hashtable> rowParams)
        {
            this.dataGridView = new DataGridView();
            this.dataGridView = dgv;

            this.devID = devId;
            this.childNum = 6;

            devctlr = devCtlr;
            nodeObj = station;
            cardNum = 2;

            ElementType = ElementType.Card;

            this.loadedParameters = rowParams;

            display(null);
        }

        /// <summary>
        /// Columns are added only while the grid has none, so calling this again keeps the existing
        /// columns; fillRows then adds rows to the grid.
        /// </summary>
        public void display(DataGridView dgv1)
        {
            if (dataGridView.ColumnCount == 0)
            {
                dataGridView.Columns.Add(colRowNo, colRowNoText);
                dataGridView.Columns.Add(colTAGNAME, colTAGNAMEText);
                dataGridView.Columns.Add(colDESC, colDESCText);

                dataGridView.Columns.Add(colOT, colOTText);
                dataGridView.Columns.Add(colCommType, colCommTypeText);
                dataGridView.Columns.Add(colPulseDuration, colPulseDurationText);
                dataGridView.Columns.Add(colOnPulseTime, colOnPulseTimeText);
                dataGridView.Columns.Add(colOffPulseTime, colOffPulseTimeText);
                dataGridView.Columns.Add(colIsSelReqired, colIsSelReqiredText);
                
                dataGridView.Columns.Add(colEnep, colEnepText);
                dataGridView.Columns.Add(colLRCHKENABLE, colLRCHKENABLEText);

                dataGridView.Columns.Add(colEnfb, colEnfbText);
                dataGridView.Columns.Add(colFbaddr, colFbaddrText);
                dataGridView.Columns.Add(colCmdtout, colCmdtoutText);

                dataGridView.Columns.Add(colLCMD, colLCMDText);
                dataGridView.Columns.Add(colOCI, colOCIText);
                dataGridView.Columns.Add(colCCI, colCCIText);
                dataGridView.Columns.Add(colCMDD, colCMDDText);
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

                // Sorting is turned off so the grid keeps the insertion order, which is channel
                // order from the creation loop or from sort.
                for (int clm = 0; clm < dataGridView.Columns.Count; clm++)
                {
                    dataGridView.Columns[clm].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            fillRows();
        }

        //Filling up the rows
        private void fillRows()
        {
            MRTUDORow mRTUDORow = null;
            // Fresh path: there are no children and nothing to load; otherwise a non-empty
            // loadedParameters takes the load path, and the remaining case only redraws.
            if (ChildList.Count == 0 && loadedParameters.Count == 0)
            {
                GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                GeneralForms.fclsPrgBar.UpdateProgress(Resource.addingdopoints, 2);
                // Progress uses integer division: channel 1 gives 16, channel 4 gives 66 and
                // channel 6 gives 100.
                for (int i = 0; i < 6; i++)
                {
                    int RowNo = i + 1;
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.addingdopoint + " " + RowNo + "... ", (RowNo * 100) / 6);
                    mRTUDORow = new MRTUDORow(devctlr, this, RowNo, cardNum, devID, 4);
                    int RowIndex = dataGridView.Rows.Add();
                    // The row is saved to the station profile before its parameters are shown in
                    // the newly added grid row.
                    devctlr.SaveProfileRow(nodeObj.Elementkey, mRTUDORow,false);
                    Configuration.dgvCardFns.DisplayParameters(dataGridView, mRTUDORow.Parameters, RowIndex, Constants.MRTU);
                }
                // Reads channel numbers from ChildList[0] to ChildList[5], so it needs at least
                // six children by now, or indexing throws; each channel then gets a companion row
                // from addDoRow in INSERT mode.
                for (int i = 0; i < 6; i++)
                {
                    mRTUDORow = this.addDoRow(0, Convert.ToInt32(((Parameter)((MRTUDORow)ChildList[i]).Parameters[colRowNo]).XmlInnerText), UpdateType.INSERT);
                }
                GeneralForms.fclsPrgBar.UpdateProgress("", 100);
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
            }
            else if (loadedParameters.Count != 0)
            {
                mRTUDORow = null;
                // First pass: only tables holding both GPC and PNO are rebuilt. PNO up to 6 is a
                // main channel, and 7 to 99 is a companion row that addDoRow maps back with pno -
                // 20 (PNO 23 belongs to channel 3).
                foreach (KeyValuePair<int, Hashtable> Pair in loadedParameters)
                {
                    Hashtable Parameters = Pair.Value;
                    if (Parameters.ContainsKey("GPC") && Parameters.ContainsKey(colRowNo))
                    {
                        int Pno = Convert.ToInt32(((Parameter)Parameters[colRowNo]).XmlInnerText);
                        int GPCType =Convert.ToInt32(((Parameter)Parameters["GPC"]).XmlInnerText);
                        if (Pno <= 6)
                        {
                            int RowIndex = Convert.ToInt32(Pair.Key);
                            // The row is built with its stored row index and GPC type, and each
                            // parameter whose loaded value differs is replayed through ModifyParam
                            // in LOAD mode, with Pno - 1 (0 for channel 1).
                            mRTUDORow = new MRTUDORow(devctlr, this, RowIndex, cardNum, devID, GPCType, Pno);
                            foreach (System.Collections.DictionaryEntry parameter in mRTUDORow.Parameters)
                            {
                                if (Parameters.ContainsKey(parameter.Key))
                                {
                                    Parameter Param = (Parameter)parameter.Value;
                                    Parameter Loadparam = (Parameter)Parameters[parameter.Key];
                                   {
                                        List<Parameter> dependChange;
                                        if (Param.XmlInnerText != Loadparam.XmlInnerText)
                                        {
                                            mRTUDORow.ModifyParam(Param, Loadparam.XmlInnerText, out dependChange, UpdateType.LOAD, Pno - 1);
                                        }
                                        // OT is replayed even when unchanged, so ModifyParam's
                                        // handling of the object type also runs when the loaded
                                        // value equals the row's default.
                                        if (Param.Key == colOT)
                                            mRTUDORow.ModifyParam(Param, Loadparam.XmlInnerText, out dependChange, UpdateType.LOAD, Pno - 1);

                                    }
                                }
                            }
                            devctlr.SaveRTUProfileRow(nodeObj.Elementkey, mRTUDORow, true);
                            // The loaded table must contain OT here, or the cast result is null
                            // and reading XmlInnerText throws; a Double Command channel gets its
                            // paired next channel built through addRow in load mode.
                            if (((Parameter)Parameters[colOT]).XmlInnerText == "Double Command")
                            {
                                addRow(Convert.ToInt32(((Parameter)mRTUDORow.Parameters[colRowNo]).XmlInnerText), true);
                            }
                        }
                        else if (Pno < 100 && Pno > 6)
                        {
                            int RowIndex = Convert.ToInt32(Pair.Key);
                            mRTUDORow = this.addDoRow(RowIndex, Pno, UpdateType.LOAD);
                        }
                        //Load Special Function
                        if (Pno < 100 && Parameters.ContainsKey("SPLFN"))
                        {
                            Hashtable _ht = new Hashtable();
                            Parameter _Param = (Parameter)Parameters["FUNC_ID"];
                            _ht.Add(_Param.Key, _Param);
                            _Param = (Parameter)Parameters["OFFSETNUM"];
                            _ht.Add(_Param.Key, _Param);
                            _Param = (Parameter)Parameters["TRIGON"];
                            _ht.Add(_Param.Key, _Param);
                            devctlr.LoadSpecialFunction(mRTUDORow, _ht, ProtocolType, Convert.ToInt32(((Parameter)Parameters["FUNC_ID"]).XmlInnerText));
                        }
                    }
                }
                // Second pass, run after all channels exist. Every loaded table must hold START,
                // and values from 101 to 65533 are counters linked to the channel whose START
                // equals this value minus 130; for example, START 131 links to START 1.
                foreach (KeyValuePair<int, Hashtable> Pair in loadedParameters)
                {
                    Hashtable Parameters = Pair.Value;
                    int Pno = Convert.ToInt32(((Parameter)Parameters["START"]).XmlInnerText);
                    if (Pno > 100 && Pno < 65534)
                    {
                        int RowIndex = Convert.ToInt32(Pair.Key);
                        int Start = Pno-130;
                        Row lRow = null;
                        foreach(Row childRow in ChildList)
                        {
                            if (((Parameter)childRow.Parameters["START"]).XmlInnerText == Start.ToString())
                            {
                                lRow = childRow;
                                break;
                            }
                        }
                        // A counter whose linked START matches no channel is skipped.
                        if (lRow == null)
                            continue;
                        // The counter is built for the linked channel, loaded values that differ
                        // are replayed in LOAD mode, and the counter is then saved.
                        IOCounter iOCounter = new IOCounter(nodeObj,lRow, RowIndex);
                        
                        foreach (System.Collections.DictionaryEntry parameter in iOCounter.Parameters)
                        {
                            if (Parameters.ContainsKey(parameter.Key))
                            {
                                Parameter _param = (Parameter)parameter.Value;
                                Parameter Loadparam = (Parameter)Parameters[parameter.Key];

                                if (_param.XmlInnerText != Loadparam.XmlInnerText)
                                {
                                    List<Parameter> dependChange;
                                    iOCounter.ModifyParameter(_param, Loadparam.XmlInnerText, out dependChange, UpdateType.LOAD);
                                }
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, iOCounter, true);
                                
                        // Each channel gets at most one counter entry, and later duplicates are not
                        // stored.
                        if(!devctlr.addedCounterRows.ContainsKey(lRow.Elementkey))
                           devctlr.addedCounterRows.Add(lRow.Elementkey, iOCounter);
                    }                
                
                
                }
                // Rows are drawn in channel order, and loadedParameters is cleared so that later
                // display calls take the redraw path.
                sort();
                loadedParameters.Clear();
            }
            else
            {
                sort();
            }
        }

        //Method for sorting the rows according to row no.
        private void sort()
        {
            // Collects only children whose PNO is 1 to 6, in that order, so companion rows (PNO
            // above 6) are never shown here; two children with the same PNO would both appear.
            List<MRTUDORow> SortedChilds = new List<MRTUDORow>();
            for (int i = 1; i <= 6; i++)
            {
                foreach (MRTUDORow child in ChildList)
                {
                    if (((Parameter)child.Parameters[colRowNo]).XmlInnerText.ToString() == i.ToString())
                    {
                        SortedChilds.Add(child);
                    }
                }
            }

            for (int i = 0; i < SortedChilds.Count; i++)
            {
                MRTUDORow child = SortedChilds[i];
                int RowIndex = dataGridView.Rows.Add();
                Configuration.dgvCardFns.DisplayParameters(dataGridView, child.Parameters, RowIndex, Constants.MRTU);
            }
       }

        //Add row to complex double command output
        public void addRow(int pno, bool load)
        {
            MRTUDORow mRTUDORow = null;
            MRTUDORow mRTUDORowComplex = null;
            List<Parameter> dependChange = new List<Parameter>();
            foreach (MRTUDORow childOpenFirst in ChildList)
            {
                if (((Parameter)childOpenFirst.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                {
                    mRTUDORowComplex = childOpenFirst;
                    break;
                }
            }
            // From here on pno names the paired second channel.
            pno = pno + 1;
            foreach (MRTUDORow childOpenSecond in ChildList)
            {
                if (((Parameter)childOpenSecond.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                {
                    mRTUDORow = childOpenSecond;
                    break;
                }
            }

            if (load)
            {
                // Load mode: the paired row takes its tag and description from the first row's
                // combined text; text without conString is reused whole.
                string tagNameNew = ((Parameter)mRTUDORowComplex.Parameters[colTAGNAME]).XmlInnerText.ToString();
                string descNew = ((Parameter)mRTUDORowComplex.Parameters[colDESC]).XmlInnerText.ToString();

                if (tagNameNew.Contains(conString))
                {
                    // The new tag is the tail of the combined tag, cut at conString's position
                    // plus 7.
                    tagNameNew = tagNameNew.Substring(tagNameNew.IndexOf(conString) + 7);
                }

                if (descNew.Contains(conString))
                {
                    descNew = descNew.Substring(descNew.IndexOf(conString) + 7);
                }

                // Builds a fresh row for channel pno + 1 with row index 0 and the split-off tag
                // and description.
                mRTUDORow = new MRTUDORow(devctlr, this, 0, cardNum, devID, pno, tagNameNew, descNew, true);

            }
            else
            {
                // Non-load mode: strips everything from conString onward on the first row, saves
                // it, then numbers and saves the existing second row; that second row must exist
                // or the RowNumber assignment throws.
                string tagNameNew = ((Parameter)mRTUDORowComplex.Parameters[colTAGNAME]).XmlInnerText.ToString();

                if (tagNameNew.Contains(conString))
                {
                    tagNameNew = tagNameNew.Substring(0, tagNameNew.IndexOf(conString));
                }
                mRTUDORowComplex.ModifyParameter((Parameter)mRTUDORowComplex.Parameters[colTAGNAME], tagNameNew, out dependChange, UpdateType.MODIFY);

                string descNew = ((Parameter)mRTUDORowComplex.Parameters[colDESC]).XmlInnerText.ToString();

                if (descNew.Contains(conString))
                {
                    descNew = descNew.Substring(0, descNew.IndexOf(conString));
                }
                mRTUDORowComplex.ModifyParameter((Parameter)mRTUDORowComplex.Parameters[colDESC], descNew, out dependChange, UpdateType.MODIFY);
                mRTUDORowComplex.Save(mRTUDORowComplex.Parent, mRTUDORowComplex.RowNumber, true);
                // The second row gets the next free profile row number before it is saved, so it
                // appears as a distinct profile row.
                mRTUDORow.RowNumber = devctlr.ConverterObj.GetNextProfileRowNo(1, true, mRTUDORow);

                devctlr.SaveRTUProfileRow(nodeObj.Elementkey, mRTUDORow, true);
            }
        }

        ////Adding a row for double type output
        public MRTUDORow addDoRow(int rowno, int pno, UpdateType mode)
        {
            MRTUDORow mRTUDORow = null;
            if (mode != UpdateType.LOAD)
            {
                mRTUDORow = new MRTUDORow(devctlr, this, pno + 20, cardNum, devID, 1);
                devctlr.addedDORow.Add(cardNum + "." + pno, mRTUDORow);
                foreach (MRTUDORow row in ChildList)
                {
                    if (Convert.ToInt32(((Parameter)row.Parameters[colRowNo]).XmlInnerText) == pno)
                    {
                        Parameter NEWParam = (Parameter)row.Parameters[colNAME];
                        Parameter newParam = (Parameter)mRTUDORow.Parameters[colNAME];
                        if (newParam != null)
                        {
                            // The companion's NAME becomes the channel's NAME plus "_Output
                            // Status", and the search stops at the first channel match whose new
                            // row has a NAME parameter.
                            newParam.XmlInnerText = newParam.CellValue = NEWParam.XmlInnerText + "_Output Status";
                            break;
                        }
                    }
                }
                // The companion is saved under station 1's key from GetStation(1), not under
                // nodeObj.
                devctlr.SaveProfileRow(devctlr.GetStation(1).Elementkey, mRTUDORow, false);
            }
            else
            {
                mRTUDORow = new MRTUDORow(devctlr, this, rowno, cardNum, devID, 1,pno);
                devctlr.addedDORow.Add(cardNum + "." + (pno - 20), mRTUDORow);
                foreach (MRTUDORow row in ChildList)
                {
                    if (Convert.ToInt32(((Parameter)row.Parameters[colRowNo]).XmlInnerText) == pno - 20)
                    {
                        Parameter NEWParam = (Parameter)row.Parameters[colNAME];
                        Parameter newParam = (Parameter)mRTUDORow.Parameters[colNAME];
                        if (newParam != null)
                        {
                            newParam.XmlInnerText = newParam.CellValue = NEWParam.XmlInnerText + "_Output Status";
                            break;
                        }
                    }
                }
                devctlr.SaveRTUProfileRow(devctlr.GetStation(1).Elementkey, mRTUDORow, true);
            }
            return mRTUDORow;
        }


        //Adding description to TAGNAME parameter
        public void addDesc(int pno, string tagName, string desc)
        {
            string tagNameNew, descNew;
            List<Parameter> dependChange;
            foreach (MRTUDORow child in ChildList)
            {
                if (Convert.ToInt32(((Parameter)child.Parameters[colRowNo]).XmlInnerText) == pno)
                {
                    tagNameNew = ((Parameter)child.Parameters[colTAGNAME]).XmlInnerText.ToString();
                    descNew = ((Parameter)child.Parameters[colDESC]).XmlInnerText.ToString();

                    if (tagNameNew.Contains(conString))
                    {
                        tagNameNew = tagNameNew.Substring(0, tagNameNew.IndexOf(conString));
                    }
                    ((Parameter)child.Parameters[colTAGNAME]).XmlInnerText = tagNameNew + conString + tagName;

                    if (descNew.Contains(conString))
                    {
                        descNew = descNew.Substring(0, descNew.IndexOf(conString));
                    }
                    ((Parameter)child.Parameters[colDESC]).XmlInnerText = descNew + conString + desc;

                    dependChange = new List<Parameter>();
                    // Only TAGNAME and DESC are sent to the controller's ModifyParameter in MODIFY
                    // mode; the other parameters are left alone.
                    foreach (Parameter NParam in child.Parameters.Values)
                    {
                        if (NParam.Key == colTAGNAME || NParam.Key == colDESC)
                        {
                            devctlr.ModifyParameter(child.Elementkey, NParam, NParam.XmlInnerText, out dependChange, UpdateType.MODIFY);
                        }
                    }
                    break;
                }
            }
        }

        //Adding rows to online tab
        public void displayOnline(DataGridView dgvOnline)
        {
            this.dataGridOnline = dgvOnline;
            for (int i = 17; i <= this.ChildList.Count - 1; i++)
            {
                if (ChildList.Count > 17 && ChildList[i] != null)
                {
                    MRTUDORow child =(MRTUDORow)ChildList[i];
                    int RowIndex = this.dataGridOnline.Rows.Add();
                    this.dataGridOnline.Rows[RowIndex].Cells[0].Value = ((Parameter)child.Parameters[colRowNo]).XmlInnerText.ToString();
                    this.dataGridOnline.Rows[RowIndex].Cells[1].Value = ((Parameter)child.Parameters[colTAGNAME]).XmlInnerText.ToString();
                }
            }
        }

        //Fetch all DI rows
        public Hashtable getGatewayPointIDAndPoint()
        {
            Hashtable GatewayPointIDAndPoint = new Hashtable();
            foreach (GenericObject GObject in nodeObj.ChildList)
            {
                if (ChildList.Contains(GObject))
                {
                    MRTUDORow row = (MRTUDORow)GObject;
                    int pno = Convert.ToInt32(((Parameter)row.Parameters[colRowNo]).XmlInnerText);
                    if (row.BasicType == BasicTypes.DIGITAL_INPUT)
                        if(row.RowNumber != 0)
                        GatewayPointIDAndPoint.Add(row.RowNumber , pno);
                }
            }
            return GatewayPointIDAndPoint;
        }

        /// <summary>
        /// GPC codes 1, 2, 4 and 5 give a single BOOL option, and any other code gives an empty
        /// list.
        /// </summary>
        internal static ArrayList GetTargetDataTypeList(string GPC)
        {
            ArrayList TargetDataTypeList = new ArrayList();
            switch (GPC)
            {
                case "1":
                case "2":
                case "4":
                case "5":
                    TargetDataTypeList.Add(new ComboBoxRange("BOOL"));
                    break;
            }
            return TargetDataTypeList;
        }
    }
}
