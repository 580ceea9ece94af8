/*
 * Builds and shows the configuration grid for one digital-input card of an MRTU station, with one
 * row per input channel. The constructors set the card's channel count and then call display,
 * which adds the grid columns once and hands off to fillRows. fillRows either creates fresh
 * channel rows, or rebuilds rows, special functions and IO counter rows from saved parameter
 * tables and then lists them in channel order. addRow and addDesc pair two adjacent channels for a
 * double indication by joining or cutting their tag names and descriptions around the conString
 * marker. The remaining methods read the built rows for the online grid and for gateway point
 * numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using ICSharpCode.SharpZipLib.Zip;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Card element whose children are the channel rows; ChildList, Parameters, ModifyParameter and
    /// ProtocolType come from GenericObject.
    /// </summary>
    class MRTUDIModule : GenericObject
    {
        #region CONSTANTS

        /// <summary>
        /// Each col constant is both a grid column name and, for PNO, TAGNAME, DESC and OT, the key
        /// used to look a value up in a row's Parameters table.
        /// </summary>
        private const string colPNO = "PNO";
        private const string colPNOText = "IO Channel No.";
        private const string colOT = "OT";
        private const string colOTText = "Object Type";
        private const string colDBTIME = "DBTIME";
        private const string colDBTIMEText = "Debounce Time(8-500 msec)";
        private const string colENCS = "ENCS";
        private const string colENCSText = "Chatter Suppression";
        private const string colNUMCHTR = "NUMCHTR";
        private const string colNUMCHTRText = "Number of Chatters";
        private const string colCHINTVL = "CHINTVL";
        private const string colCHINTVLText = "Chatter Suppression Interval (1 – 10 sec)";
        private const string colENIPSUPN = "ENIPSUPN";
        private const string colENIPSUPNText = "Intermediate Position Suppression";
        private const string colIPSUPNINTVL = "IPSUPNINTVL";
        private const string colIPSUPNINTVLText = "Intermediate Position Period (0 – 65535 msec)";
        private const string colEVENT = "EVENT";
        private const string colEVENTText = "Events";
        private const string colTAGNAME = "TAGNAME";
        private const string colTAGNAMEText = "Tag Name";
        private const string colDESC = "DESC";
        private const string colDESCText = "Description";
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
        private const string colINVINPUT = "INVINPUT";
        private const string colINVINPUTText = "Invert Input";

        #endregion CONSTANTS

        #region VARIABLES

        public DataGridView dataGridView; 
        /// <summary>
        /// Device controller used to save profile rows, load special functions and assign profile
        /// row numbers.
        /// </summary>
        private DeviceController devctlr;
        private Dictionary<string, int> rowColIndexTable;
        public DataGridView dataGridOnline;
        public int cardNum;
        /// <summary>
        /// Station that owns this card; its Elementkey is the key under which each row of the card
        /// is saved.
        /// </summary>
        public GenericObject nodeObj;
        /// <summary>
        /// Number of channels on the card; the constructors overwrite the default with their count
        /// argument, and only channels numbered 1 to rowCount are built from saved data or listed
        /// by sort.
        /// </summary>
        public int rowCount = 6;
        /// <summary>
        /// Number of rows displayOnline lists; set from the same count as rowCount.
        /// </summary>
        public int childNum = 0;
        public string devID = null;
        /// <summary>
        /// Marker placed inside a channel's tag name and description to join the paired channel's
        /// text after it, as in "A" + conString + "B".
        /// </summary>
        public string conString = "@Veldario@";
        /// <summary>
        /// Saved rows to rebuild, keyed by profile row number, each a table from parameter key to
        /// Parameter; fillRows empties it after use so a later display does not load it again.
        /// </summary>
        public Dictionary<int, Hashtable> loadedParameters = new Dictionary<int, Hashtable>();
        #endregion VARIABLES

        #region METHODS

        /// <summary>
        /// Builds a card with no saved data, so display creates count fresh channel rows.
        /// </summary>
        public MRTUDIModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, string devId, int count)
        {
            dataGridView = new DataGridView();
            dataGridView = dgv;
            devID = devId;
            childNum = count;
            // A count of 8 selects card number 1; every other count selects 4, which later changes
            // how counter rows find their channel.
            if (count == 8)
            {
                cardNum = 1;
            }
            else
            {
                cardNum = 4;
            }
            devctlr = devCtlr;
            nodeObj = station; 
            rowCount = count;
            ElementType = EasyConnect.GlobalData.ElementType.Card;
            this.display(null);
        }
        /// <summary>
        /// Builds a card from saved row parameters. The station's LRSWITCHIO value is re-applied
        /// only after display has rebuilt the rows, so the change made in LOAD mode sees the rows
        /// just loaded.
        /// </summary>
        public MRTUDIModule(DeviceController devCtlr,GenericObject station, DataGridView dgv, string devId, int count, Dictionary<int, Hashtable> rowsParam)
        {
            dataGridView = new DataGridView();
            dataGridView = dgv;
            devID = devId;
            childNum = count;
            if (count == 8)
            {
                cardNum = 1;
            }
            else
            {
                cardNum = 4;
            }

            loadedParameters = rowsParam;
            devctlr = devCtlr;

            nodeObj = station; 
            rowCount = count;
            ElementType = EasyConnect.GlobalData.ElementType.Card;
            this.display(null);
            if(station is MRTUMasterStation)
            {
                Parameter param = (Parameter)station.Parameters["LRSWITCHIO"];
                if (param != null)
                {
                    List<Parameter> invalidParams;
                    // An empty string is passed as the new value for LRSWITCHIO, in LOAD mode.
                    station.ModifyParameter(param, string.Empty, out invalidParams, EasyConnect.GlobalData.UpdateType.LOAD);
                }
            }
        }

        /// <summary>
        /// Adds the columns only while the grid has none, so a second call does not duplicate them,
        /// then fills the rows.
        /// </summary>
        public void display(DataGridView dgv1)
        {
            if(dataGridView.ColumnCount == 0)
            {
                //add columns
                dataGridView.Columns.Add(colPNO, colPNOText);
                dataGridView.Columns.Add(colTAGNAME, colTAGNAMEText);
                dataGridView.Columns.Add(colDESC, colDESCText);
                dataGridView.Columns.Add(colOT, colOTText);
                dataGridView.Columns.Add(colDBTIME, colDBTIMEText);
                dataGridView.Columns.Add(colENCS, colENCSText);
                dataGridView.Columns.Add(colNUMCHTR, colNUMCHTRText);
                dataGridView.Columns.Add(colCHINTVL, colCHINTVLText);
                dataGridView.Columns.Add(colENIPSUPN, colENIPSUPNText);
                dataGridView.Columns.Add(colIPSUPNINTVL, colIPSUPNINTVLText);
                dataGridView.Columns.Add(colEVENT, colEVENTText);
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
                dataGridView.Columns.Add(colINVINPUT, colINVINPUTText);

                //remove Sorting
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                    dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // With sorting turned off above, the grid keeps the channel order in which fillRows
            // adds rows.
            fillRows();

        }

        /// <summary>
        /// Returns the target data type choices for a point of the given GPC code: a single BOOL
        /// entry for "1", "2", "4" and "5", and an empty list for any other code, including null.
        /// </summary>
        internal static ArrayList GetTargetDataTypeList(string GPC)
        {
            ArrayList v_TDTList = new ArrayList();
            //add parameters based on GPC
            switch (GPC)
            {
                case "1":
                case "2":
                case "4":
                case "5":
                    v_TDTList.Add(new ComboBoxRange("BOOL"));
                    break;
                default:
                    //add no parameters
                    break;
            }
            return v_TDTList;
        }
        /// <summary>
        /// Chooses one of three paths. With no child rows and nothing loaded it creates rowCount
        /// new channel rows; with loaded parameters it rebuilds channels, then counters, then lists
        /// them; otherwise the existing children are only listed by sort.
        /// </summary>
        private void fillRows()
        {
            MRTUDIRow row;
            int rowNum, j;
            if (this.ChildList.Count == 0 && (loadedParameters.Count == 0))
            {
                EasyConnect.GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);

                string prgMsg = Resource.addingdipoints;
                EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(prgMsg, 2);

                for (int i = 0; i < rowCount; i++)
                {
                    j = i + 1;

                    prgMsg = Resource.addingdipoint + " " + j + "... ";
                    // Percent is j*100/rowCount in integer math, so channel 3 of 8 reports 37.
                    EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(prgMsg, (j * 100) / (rowCount));
                    // New channels are numbered 1 to rowCount in order and added straight to the
                    // grid, so this path does not call sort.
                    row = new MRTUDIRow(devctlr, this, j, cardNum, devID, 1);
                    int addedIn = dataGridView.Rows.Add();
                    devctlr.SaveProfileRow(nodeObj.Elementkey, row, false);
                    

                    EasyConnect.Configuration.dgvCardFns.DisplayParameters(dataGridView, row.Parameters, addedIn, "MRTU");
                }
                EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress("", 100);
                EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
            }
            else if (loadedParameters.Count != 0)
            {
                row = null;

                foreach (KeyValuePair<int, Hashtable> item in loadedParameters)
                {
                    KeyValuePair<int, Hashtable> ht = item;
                    Hashtable val = ht.Value; //row object details

                    // Entries lacking GPC or PNO are skipped in this pass, though they still go
                    // through the counter pass below.
                    if (val.ContainsKey("GPC") && val.ContainsKey(colPNO))
                    {
                        // PNO and GPC text must be whole numbers; Convert.ToInt32 throws on any
                        // other text.
                        int pNo = Convert.ToInt32(((Parameter)val[colPNO]).XmlInnerText);
                        int gpcType = Convert.ToInt32(((Parameter)val["GPC"]).XmlInnerText);
                        // Saved channels beyond this card's channel count are skipped, and so is
                        // their special-function data below.
                        if (pNo <= rowCount)
                        {
                            // The saved key becomes the profile row number of the rebuilt row,
                            // while pNo is its channel number.
                            rowNum = Convert.ToInt32(ht.Key);
                            row = new MRTUDIRow(devctlr, this, rowNum, cardNum, devID, gpcType, pNo);
                            foreach (DictionaryEntry item1 in row.Parameters)
                            {
                                if (val.ContainsKey(item1.Key))
                                {
                                    Parameter param1 = (Parameter)item1.Value;
                                    Parameter param2 = (Parameter)val[item1.Key];
                                    // Only values that differ from the new row's defaults are
                                    // applied, through ModifyParam in LOAD mode with the
                                    // zero-based channel index pNo - 1.
                                    if (param1.XmlInnerText != param2.XmlInnerText)
                                    {
                                        List<Parameter> invalidParams;
                                        row.ModifyParam(param1, param2.XmlInnerText, out invalidParams, EasyConnect.GlobalData.UpdateType.LOAD, (pNo - 1));
                                    }
                                }
                            }
                            devctlr.SaveRTUProfileRow(nodeObj.Elementkey, row, true);
                            // A saved object type of Double Indication pairs this channel with the
                            // next one; addRow reads this channel's row back from ChildList by its
                            // PNO.
                            if (((Parameter)val[colOT]).XmlInnerText == "Double Indication")
                            {
                                addRow((Convert.ToInt32(((Parameter)row.Parameters[colPNO]).XmlInnerText)), true);
                            }
                        }
                        // When SPLFN is present, FUNC_ID, OFFSETNUM and TRIGON must be present
                        // too, since each is cast and dereferenced; the special function is
                        // attached to the row just built.
                        if (pNo <= rowCount && val.ContainsKey("SPLFN"))
                        {
                            Hashtable paramsList = new Hashtable();
                            Parameter valParam;
                            valParam = (Parameter)val["FUNC_ID"];
                            paramsList.Add(valParam.Key, valParam);
                            valParam = (Parameter)val["OFFSETNUM"];
                            paramsList.Add(valParam.Key, valParam);
                            valParam = (Parameter)val["TRIGON"];
                            paramsList.Add(valParam.Key, valParam);

                            devctlr.LoadSpecialFunction(row, paramsList, ProtocolType, Convert.ToInt32(((Parameter)val["FUNC_ID"]).XmlInnerText));
                        }
                    }
                }

                //add counter rows integration
                foreach (KeyValuePair<int, Hashtable> item in loadedParameters)
                {
                    KeyValuePair<int, Hashtable> ht = item;
                    Hashtable val = ht.Value; //row object details

                    // Every saved entry must hold START, because it is read here without a check.
                    int startNo = Convert.ToInt32(((Parameter)val["START"]).XmlInnerText);
                    // Only START values from 101 to 65533 mark an IO counter row; 100 and 65534
                    // themselves are excluded.
                    if (startNo > 100 && startNo < 65534)
                    {
                        rowNum = Convert.ToInt32(ht.Key);
                        int pNo = 0;
                        // The channel is START minus 100 on card number 1 and minus 108 otherwise,
                        // so START 103 gives channel 3 on the 8-channel card and START 111 gives
                        // channel 3 on the other.
                        if (cardNum == 1)
                        {
                            pNo = startNo - 100;
                        }
                        else
                        {
                            pNo = startNo - 108;
                        }
                        Row owner = null;

                        // The owner is the first child whose PNO text equals the derived channel
                        // number.
                        foreach (Row d in ChildList)
                        {
                            if (((Parameter)d.Parameters[colPNO]).XmlInnerText == pNo.ToString())
                            {
                                owner = d;
                                break;
                            }
                        }
                        // A counter whose derived PNO matches no loaded channel has no row to
                        // count for, and is skipped.
                        if (owner == null)
                            continue;
                        // Counter values are applied the same way as channel values: only those
                        // differing from the counter's defaults, in LOAD mode.
                        IOCounter counterRow = new IOCounter(nodeObj, owner, rowNum);
                        foreach (DictionaryEntry item1 in counterRow.Parameters)
                        {
                            if (val.ContainsKey(item1.Key))
                            {
                                Parameter param1 = (Parameter)item1.Value;
                                Parameter param2 = (Parameter)val[item1.Key];
                                if (param1.XmlInnerText != param2.XmlInnerText)
                                {
                                    List<Parameter> invalidParams;
                                    counterRow.ModifyParameter(param1, param2.XmlInnerText, out invalidParams, EasyConnect.GlobalData.UpdateType.LOAD);
                                }
                            }
                        }
                        devctlr.SaveRTUProfileRow(nodeObj.Elementkey, counterRow, true);

                        // Only the first counter per owning row is recorded, and later duplicates
                        // are skipped.
                        if (!(devctlr.addedCounterRows.ContainsKey(owner.Elementkey)))
                            devctlr.addedCounterRows.Add(owner.Elementkey, counterRow);
                    }
                }
                //end add counter rows integration

                sort();
                // Clearing the loaded data sends any later call down the plain listing path
                // instead of rebuilding the rows a second time.
                loadedParameters.Clear();
            }
            else
            {
                sort();
            }
        }

        /// <summary>
        /// Lists the card's channel rows in the grid ordered by PNO from 1 to rowCount. It scans
        /// ChildList once per channel number, so a child with any other PNO is not listed and two
        /// children with the same PNO are both listed; every child must be an MRTUDIRow or the loop
        /// cast throws.
        /// </summary>
        private void sort()
        {
            List<MRTUDIRow> rowIndex = new List<MRTUDIRow>();

            for (int j = 1; j <= rowCount; j++)
            {
                foreach (MRTUDIRow aiRow in this.ChildList)
                {
                    if (((Parameter)aiRow.Parameters[colPNO]).XmlInnerText.ToString() == j.ToString())
                    {
                        rowIndex.Add(aiRow);
                    }
                }
            }
            for (int j = 0; j < rowIndex.Count; j++)
            {
                var row = rowIndex[j];
                int addedIn = dataGridView.Rows.Add();

                EasyConnect.Configuration.dgvCardFns.DisplayParameters(dataGridView, row.Parameters, addedIn, "MRTU");
            }
        }
        /// <summary>
        /// Pairs channel pno with channel pno + 1 for a double indication. A row with channel pno
        /// must exist in ChildList, and outside load mode a row with pno + 1 must exist too, since
        /// both are dereferenced.
        /// </summary>
        public void addRow(int pno, bool load)
        {
            MRTUDIRow selRow = null;
            MRTUDIRow prevRow = null;
            List<Parameter> invalidParams = new List<Parameter>();

            foreach (MRTUDIRow row1 in this.ChildList)
            {
                if (((Parameter)row1.Parameters[colPNO]).XmlInnerText == pno.ToString())
                {
                    prevRow = row1;
                    break;
                }
            }
            pno += 1;

            foreach (MRTUDIRow row in this.ChildList)
            {
                if (((Parameter)row.Parameters[colPNO]).XmlInnerText == pno.ToString())
                {
                    selRow = row;
                    break;
                }
            }
            // In load mode the first channel's saved text is cut at the marker, and the text taken
            // from a fixed offset past where the marker starts becomes the tag name and
            // description of a new row for the second channel, created with row number 0.
            if (load)
            {
                string tagName = ((Parameter)prevRow.Parameters[colTAGNAME]).XmlInnerText.ToString();
                string desc = ((Parameter)prevRow.Parameters[colDESC]).XmlInnerText.ToString();
                if (tagName.Contains(conString))
                {
                    tagName = tagName.Substring(tagName.IndexOf(conString) + 7);
                }
                if (desc.Contains(conString))
                {
                    desc = desc.Substring(desc.IndexOf(conString) + 7);
                }
                MRTUDIRow row = new MRTUDIRow(devctlr, this, 0, cardNum, devID, pno, tagName, desc, true);
                
            }
            else
            {
                //if pno is dicounter pno then store previous tag name + add string in text + store current details
                string tagName = ((Parameter)prevRow.Parameters[colTAGNAME]).XmlInnerText.ToString();
                // Keeps only the text before the marker, dropping the paired channel's part; the
                // description is cut the same way below, and both go through ModifyParameter in
                // MODIFY mode before the first channel is saved.
                if (tagName.Contains(conString))
                {
                    tagName = tagName.Substring(0, tagName.IndexOf(conString));
                }
                prevRow.ModifyParameter((Parameter)prevRow.Parameters[colTAGNAME], tagName, out invalidParams, EasyConnect.GlobalData.UpdateType.MODIFY);
                string desc = ((Parameter)prevRow.Parameters[colDESC]).XmlInnerText.ToString();
                if (desc.Contains(conString))
                {
                    desc = desc.Substring(0, desc.IndexOf(conString));
                }
                prevRow.ModifyParameter((Parameter)prevRow.Parameters[colDESC], desc, out invalidParams, EasyConnect.GlobalData.UpdateType.MODIFY);
                prevRow.Save(prevRow.Parent, prevRow.RowNumber, true);
                // The second channel gets the next profile row number from the converter before it
                // is saved with the station.
                selRow.RowNumber = devctlr.ConverterObj.GetNextProfileRowNo(1, true, selRow);
                devctlr.SaveRTUProfileRow(nodeObj.Elementkey, selRow, true);
            }
        }
        /// <summary>
        /// Keeps the online grid and lists channel number and tag name of the first childNum
        /// children in its first two columns; ChildList must hold at least childNum rows, each an
        /// MRTUDIRow.
        /// </summary>
        public void displayOnline(DataGridView dgvOnline)
        {
            dataGridOnline = dgvOnline;
            for (int i = 0; i < childNum; i++)
            {
                MRTUDIRow row = (MRTUDIRow)ChildList[i];
                int addedIn = dataGridOnline.Rows.Add();
                dataGridOnline.Rows[addedIn].Cells[0].Value = ((Parameter)row.Parameters[colPNO]).XmlInnerText.ToString();
                dataGridOnline.Rows[addedIn].Cells[1].Value = ((Parameter)row.Parameters[colTAGNAME]).XmlInnerText.ToString();
            }
        }

        /// <summary>
        /// Maps profile row number to channel number for each station child that also belongs to
        /// this card, in the station's child order. Rows whose number is 0 are left out, and two
        /// rows with the same number make Hashtable.Add throw.
        /// </summary>
        public Hashtable getGatewayPointIDAndPoint()
        {
            Hashtable gatewayPoints = new Hashtable();
            foreach (GenericObject child in nodeObj.ChildList)
            {
                if (ChildList.Contains(child))
                {
                    MRTUDIRow row = (MRTUDIRow)child;
                    int pno = Convert.ToInt32(((Parameter)row.Parameters[colPNO]).XmlInnerText);
                    if (row.RowNumber != 0)
                        gatewayPoints.Add(row.RowNumber, pno);
                }
            }
            return gatewayPoints;
        }


        /// <summary>
        /// Joins the paired channel's tag name and description onto channel pno after the marker,
        /// so tag "A" with tagName "B" becomes "A" + conString + "B". Any earlier joined part is
        /// dropped first, so repeated calls replace it instead of stacking; only the first row with
        /// that channel is changed.
        /// </summary>
        public void addDesc(int pno, string tagName, string desc)
        {
            foreach (MRTUDIRow row in this.ChildList)
            {
                if (Convert.ToInt32(((Parameter)row.Parameters[colPNO]).XmlInnerText) == pno)
                {
                    string oriTag = ((Parameter)row.Parameters[colTAGNAME]).XmlInnerText.ToString();
                    string oriDesc = ((Parameter)row.Parameters[colDESC]).XmlInnerText.ToString();
                    if (oriTag.Contains(conString))
                    {
                        oriTag = oriTag.Substring(0, oriTag.IndexOf(conString));
                    }
                    ((Parameter)row.Parameters[colTAGNAME]).XmlInnerText = oriTag + conString + tagName;
                    if (oriDesc.Contains(conString))
                    {
                        oriDesc = oriDesc.Substring(0, oriDesc.IndexOf(conString));
                    }
                    ((Parameter)row.Parameters[colDESC]).XmlInnerText = oriDesc + conString + desc;
                    List<Parameter> invalidParams = new List<Parameter>(); 
                    // The text was set directly above; passing both values again through the
                    // controller's ModifyParameter records the change in MODIFY mode.
                    foreach (Parameter param in row.Parameters.Values)
                    {
                        if (param.Key == colTAGNAME || param.Key == colDESC)
                        {
                            devctlr.ModifyParameter(row.Elementkey, param, param.XmlInnerText, out invalidParams, EasyConnect.GlobalData.UpdateType.MODIFY);
                        }
                    }
                    break;
                }
            }
        }

        #endregion METHODS
    }
}
