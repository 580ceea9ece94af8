/*
 * Builds the row and card configuration views for a field unit's I/O modules and pushes cell edits
 * into a DeviceController through ModifyParameter, restoring a cell when the controller refuses
 * the change. For DO rows, columns 6 to 8 hold feedback settings, which are checked against DI
 * points. Those checks use two collections on the DeviceController: addedDIPoints, the DI
 * addresses already taken as feedback, and confDIPoints, which maps a "module.point" key to the
 * address that point uses. Many public methods overwrite dgvRowConf and devCtrlr with their
 * arguments, so private helpers such as editCell and handlePoints act on the grid and controller
 * of the latest call. Addresses are text made of a card or module number, a dot and a point
 * number, such as "2.5".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Resources;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using EasyConnect.GlobalData;
using log4net;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;
using EasyConnect;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class FrtuController
    {
        #region display columns
        /// <summary>
        /// Each column pairs a key with its display text. The key is used as the DataGridView
        /// column name and is compared with Parameter.Key in editRowVal; the text becomes the
        /// header and is compared with Parameter.HeaderText.
        /// </summary>
        private const string colRowNo = "PNO";
        private const string colRowNoText = "IO Channel No.";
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

        #region Variables

        /// <summary>
        /// Grid that editCell, editRowVal and the validation methods work on. Public methods
        /// replace it with the grid passed to them, so it refers to the grid last handed in.
        /// </summary>
        public DataGridView dgvRowConf;
        public DeviceController devCtrlr;
        /// <summary>
        /// Separator between a DI row's own tag name or description and the text entered on its
        /// Double Indication partner row; editRowVal cuts everything from its first occurrence
        /// before appending a new suffix.
        /// </summary>
        public string conString = "@Veldario@";

        /// <summary>
        /// Module button whose Text selects the DI-specific branches in editRowVal's catch path,
        /// which reads parent.Text, so it must be set before that path runs; within this class only
        /// validateFBADDCell assigns it.
        /// </summary>
        public Button parent = null;
        public Button currButton = null;
        public Button currEditButton = null;
       
        /// <summary>
        /// Index of the DO row whose feedback was last switched on in validateFBADDCell.
        /// </summary>
        int currRowIndex;
        Dictionary<Button, object> listModules = new Dictionary<Button, object>();
        List<Button> buttonList = new List<Button>();

        #endregion

        #region Constructor

        /// <summary>
        /// Only the grid is stored here. devCtrlr stays null until a method that takes a
        /// DeviceController assigns it, so helpers that read devCtrlr need such a call first.
        /// </summary>
        public FrtuController(DataGridView dgvRow)
        {
            this.dgvRowConf = dgvRow;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Builds the module object for the card type named in text and returns it, or null when
        /// text matches none of "DI Module", "DO Module" and "AI Module". The DI and DO
        /// constructors get rowsParam.Count - 1 as a separate argument next to the full rowsParam;
        /// the AI constructor gets only rowsParam.
        /// </summary>
        public object loadModules(string text, DeviceController devCtlr, DataGridView dgvRow, DataGridView dgvParameters, int slotNum, Hashtable cardParams, string devId, Dictionary<int, Hashtable> rowsParam)
        {
            object returnType = null;
            
            dgvRowConf = dgvRow;
            devCtrlr = devCtlr;

            #region DI Module

            if (text == "DI Module")
            {
                // Station 1 is requested from the controller for every module type built here.
                DIModule diModule = new DIModule(devCtrlr, devCtrlr.GetStation(1), dgvRowConf, dgvParameters, slotNum, cardParams, devId, rowsParam.Count - 1, rowsParam);
                for (int i = 0; i < dgvRowConf.Rows.Count; i++)
                {
                    DataGridViewRow dr = dgvRowConf.Rows[i];
                    // Cells[3] is read as the input type. A Double Indication row also takes the
                    // following point, so that row's cells 3 and 4 are greyed and locked; for
                    // example, Double Indication on row 4 locks cells 3 and 4 of row 5. editCell
                    // ignores index 16, so Double Indication on row 15 locks nothing. The cell
                    // value must be non-null because ToString is called on it.
                    if (dr.Cells[3].Value.ToString() == "Double Indication")
                    {
                        editCell(false, dr.Index + 1, 3);
                        editCell(false, dr.Index + 1, 4);
                    }
                }
                returnType = diModule;
            }

            #endregion

            #region DO Module
            else if (text == "DO Module")
            {
                int pnoInc = rowsParam.Count;
                DOModule doModule = new DOModule(devCtrlr, devCtrlr.GetStation(1), dgvRowConf, dgvParameters, slotNum, cardParams, devId, rowsParam.Count - 1, rowsParam);
                returnType = doModule;
            }
            #endregion

            #region AI Module

            else if (text == "AI Module")
            {
                AIModule aiModule = new AIModule(devCtrlr, devCtrlr.GetStation(1), dgvRowConf, slotNum, devId, rowsParam);
                returnType = aiModule;
            }
            #endregion
            return returnType;

        }  

        /// <summary>
        /// Keeps only the entries whose CNO parameter text equals curCardNum, with their original
        /// keys. For example, rows keyed 0 to 31 whose entries 16 to 31 have CNO "2" give those 16
        /// entries for curCardNum 2. An empty input or no match gives an empty dictionary. Every
        /// table must hold a Parameter under "CNO".
        /// </summary>
        public Dictionary<int, Hashtable> getRowParameters(Dictionary<int, Hashtable> rowVal, int curCardNum)
        {
            Dictionary<int, Hashtable> temp = new Dictionary<int, Hashtable>();
            Hashtable table;

            foreach (KeyValuePair<int, Hashtable> k1 in rowVal)
            {
                table = k1.Value;
                if (((Parameter)table["CNO"]).XmlInnerText == curCardNum.ToString())
                {
                    temp.Add(k1.Key, table);
                }
            }
            return temp;

        }

        /// <summary>
        /// With type false, the cell is locked and painted light grey; with true, it is unlocked
        /// and given the window colour again. The selection colour is set as well, so a selected
        /// cell still shows whether it is locked. Rows with index 16 or above are left untouched,
        /// so callers that pass Index + 1 on a 16-row grid do not go past its end.
        /// </summary>
        private void editCell(bool type, int rowIndex, int colIndex)
        {
            if (type == false)
            {
                if (rowIndex < 16)
                {
                    dgvRowConf.Rows[rowIndex].Cells[colIndex].ReadOnly = true;
                    dgvRowConf.Rows[rowIndex].Cells[colIndex].Style.BackColor = Color.LightGray;
                    dgvRowConf.Rows[rowIndex].Cells[colIndex].Style.SelectionBackColor = Color.LightGray;
                }
            }
            else
            {
                if (rowIndex < 16)
                {
                    dgvRowConf.Rows[rowIndex].Cells[colIndex].ReadOnly = false;
                    dgvRowConf.Rows[rowIndex].Cells[colIndex].Style.BackColor = SystemColors.Window;
                    dgvRowConf.Rows[rowIndex].Cells[colIndex].Style.SelectionBackColor = SystemColors.Window;
                }
            }
        }

        #region Display Status Points

        /// <summary>
        /// Columns are created only while the grid has none, so later calls keep the existing
        /// columns and rebuild only the rows. Each of the four columns gets a quarter of the grid
        /// width, and sorting is turned off so the row order follows diagrowList.
        /// </summary>
        public void displayStatusPoints(DataGridView dgvRow, List<GenericObject> diagrowList)
        {
            dgvRowConf = dgvRow;

            if (dgvRowConf.ColumnCount == 0)
            {
                dgvRowConf.Columns.Add(colRowNo, colRowNoText);
                dgvRowConf.Columns.Add(colBasicType, colBasicTypeText);
                dgvRowConf.Columns.Add(colMasterName, colMasterNameText);
                dgvRowConf.Columns.Add(colNAME, colNAMEText);

                for (int i = 0; i < dgvRowConf.Columns.Count; i++)
                {
                    dgvRowConf.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvRowConf.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dgvRowConf.Columns[i].Width = dgvRowConf.Width / 4;
                }
            }
            // Rows are cleared on every call, so the grid holds exactly one row per entry of
            // diagrowList; an empty list leaves the grid empty.
            dgvRowConf.Rows.Clear();
            
            foreach (GenericObject gObj in diagrowList)
            {
                // Rows.Add returns the new row's index, which tells DisplayCPUParameters where to
                // write this object's parameters.
                int rowno = dgvRowConf.Rows.Add();
                dgvCardFns.DisplayCPUParameters(dgvRowConf, gObj.Parameters, rowno, "FRTU");
            }
        }

        #endregion
        #region Common Functions

        #region Edit Row Values

        /// <summary>
        /// Applies the text of the current row cell to the matching parameters of genObj through
        /// the controller, and restores the cell when a change is not accepted. A snapshot of every
        /// parameter is taken first so that the earlier text can be put back. A parameter matches
        /// when its header text or key equals the current column's header text or name. A refused
        /// FBADDR change also switches feedback off afterwards.
        /// </summary>
        public void editRowVal(GenericObject genObj, string value, DataGridView dgvRow, DeviceController devCtl)
        {
            dgvRowConf = dgvRow;
            devCtrlr = devCtl;

            // Cleared when an FBADDR change is refused; after the loop it triggers the reset of
            // ENFB.
            bool parameterValue = true;
            bool changedParam = false;
            List<Parameter> changedParams;

            Hashtable oldTemp = new Hashtable();

            foreach (Parameter genPar in genObj.Parameters.Values)
            {
                Parameter oldParam = (Parameter)genPar;
                // Snapshots are keyed by Parameter.Key, so two parameters with the same key would
                // make Hashtable.Add throw.
                Parameter oldValue = new Parameter(oldParam);
                oldTemp.Add(oldValue.Key, oldValue);
            }

            //Parameter update logic here
            foreach (Parameter param in genObj.Parameters.Values)
            {
                Parameter objParam = (Parameter)param;
                changedParam = false;
                changedParams = new List<Parameter>();
                // The parameter is found by its HeaderText or its key, which the current column
                // holds as header text and name.
                string headerText = dgvRowConf.Columns[dgvRowConf.CurrentCell.ColumnIndex].HeaderText.ToString();

                // Several parameters may match the same column, and each match is sent to
                // ModifyParameter separately.
                if (objParam.HeaderText == headerText || objParam.Key == dgvRowConf.Columns[dgvRowConf.CurrentCell.ColumnIndex].Name)
                {
                    try
                    {
                        // The boolean result tells whether the controller accepted the value;
                        // false leads to the restore step below.
                        changedParam = devCtrlr.ModifyParameter(genObj.Elementkey, objParam, value, out changedParams, UpdateType.MODIFY);
                    }
                    catch
                    {
                        // When ModifyParameter throws for a tag name edit in a DI module, and the
                        // row's input-type cell is locked (the partner of a Double Indication),
                        // the typed text is stored on another row. It is appended after conString
                        // to the tag name of the child whose PNO equals the current grid row
                        // index. With PNOs counting from 1, that child is the row above, the
                        // Double Indication owner. For example, grid row 5 locked: the child with
                        // PNO "5" has tag "T" and gets "T" + conString + the text of Cells[1].
                        if (objParam.Key == colBasicType && parent.Text.Contains("DI Module"))//if header value doesn't matches bt (for DI Modules) in edit of Row
                        {
                            if (dgvRowConf.Rows[dgvRowConf.CurrentRow.Index].Cells[3].ReadOnly)
                            {
                                string basicTypeValue = string.Empty;
                                if (dgvRowConf.Rows[dgvRowConf.CurrentRow.Index].Cells[1].Value != null)
                                {
                                    basicTypeValue = dgvRowConf.Rows[dgvRowConf.CurrentRow.Index].Cells[1].Value.ToString();
                                }
                                foreach (GenericObject pnoRows in genObj.Parent.ChildList)
                                {
                                    GenericObject genTnObj = (GenericObject)pnoRows;
                                    if (((Parameter)genTnObj.Parameters[colRowNo]).XmlInnerText == dgvRowConf.CurrentRow.Index.ToString())
                                    {
                                        Parameter objTagName = (Parameter)genTnObj.Parameters[colBasicType];
                                        string bt = objTagName.XmlInnerText.ToString();
                                        // Cutting off any earlier suffix makes a repeated edit
                                        // replace the old text instead of adding to it: "T" +
                                        // conString + "x", edited to "y", becomes "T" + conString
                                        // + "y".
                                        if (bt.Contains(conString))
                                        {
                                            bt = bt.Substring(0, bt.IndexOf(conString));
                                        }
                                        objTagName.XmlInnerText = bt + conString + basicTypeValue;
                                        changedParam = devCtrlr.ModifyParameter(genTnObj.Elementkey, objTagName, objTagName.XmlInnerText, out changedParams, UpdateType.MODIFY);
                                        // The edited row's own parameter only shows the typed text
                                        // locally. Setting changedParam to false sends control to
                                        // the refusal check, which skips tag names and
                                        // descriptions, so the typed text stays in the cell.
                                        objParam.CellValue = objParam.XmlInnerText = basicTypeValue;
                                        changedParam = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // An unlocked DI row retries the same modification once; if it
                                // throws again, the exception leaves this method.
                                changedParam = devCtrlr.ModifyParameter(genObj.Elementkey, objParam, value, out changedParams, UpdateType.MODIFY);
                            }
                        }
                        else if (objParam.Key == colMasterName && parent.Text.Contains("DI Module"))//if header value doesn't matches MN (for DI Modules) in edit of row
                        {
                            // Same redirection as for tag names, but for descriptions: the text of
                            // Cells[2] is appended after conString to the DESC of the child whose
                            // PNO equals the current row index. The check is still on whether
                            // Cells[3] is locked.
                            if (dgvRowConf.Rows[dgvRowConf.CurrentRow.Index].Cells[3].ReadOnly)
                            {
                                string masterNameValue = string.Empty;
                                if (dgvRowConf.Rows[dgvRowConf.CurrentRow.Index].Cells[2].Value != null)
                                {
                                    masterNameValue = dgvRowConf.Rows[dgvRowConf.CurrentRow.Index].Cells[2].Value.ToString();
                                }
                                foreach (GenericObject pnoRows in genObj.Parent.ChildList)
                                {
                                    GenericObject genTnObj = (GenericObject)pnoRows;
                                    if (((Parameter)genTnObj.Parameters[colRowNo]).XmlInnerText == dgvRowConf.CurrentRow.Index.ToString())
                                    {
                                        Parameter objMasterName = (Parameter)genTnObj.Parameters[colMasterName];
                                        string desc = objMasterName.XmlInnerText.ToString();
                                        if (desc.Contains(conString))
                                        {
                                            desc = desc.Substring(0, desc.IndexOf(conString));
                                        }
                                        objMasterName.XmlInnerText = desc + conString + masterNameValue;
                                        changedParam = devCtrlr.ModifyParameter(genTnObj.Elementkey, objMasterName, objMasterName.XmlInnerText, out changedParams, UpdateType.MODIFY);
                                        objParam.CellValue = objParam.XmlInnerText = masterNameValue;
                                        changedParam = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                changedParam = devCtrlr.ModifyParameter(genObj.Elementkey, objParam, value, out changedParams, UpdateType.MODIFY);
                            }
                        }
                        else
                        {
                            // Every other parameter or module type retries once, and a second
                            // exception propagates to the caller.
                            changedParam = devCtrlr.ModifyParameter(genObj.Elementkey, objParam, value, out changedParams, UpdateType.MODIFY);
                        }
                    }
                    // When a change is refused, the cell gets its snapshot text back and the edit
                    // is cancelled. Tag name and description cells are never restored here, which
                    // keeps the suffix handling above in effect.
                    if (!changedParam)
                    {
                        if (objParam.Key == "FBADDR")
                        {
                            parameterValue = false;
                        }
                        if (objParam.Key != colBasicType && objParam.Key != colMasterName)
                        {
                            dgvRowConf.CurrentCell.Value = ((Parameter)oldTemp[objParam.Key]).XmlInnerText.ToString();
                            dgvRowConf.CancelEdit();
                        }
                    }
                }
            }
            // A refused feedback address switches feedback off: ENFB is set to "False" in the
            // model, and so is the cell one column left of the current one. This relies on the
            // enable column sitting just before the address column, as columns 6 and 7 do in
            // validateFBADDCell.
            if (!parameterValue)
            {
                changedParams = new List<Parameter>();
                foreach (Parameter param in genObj.Parameters.Values)
                {
                    Parameter objParam = (Parameter)param;
                    if (objParam.Key == "ENFB")
                    {
                        devCtrlr.ModifyParameter(genObj.Elementkey, objParam, "False", out changedParams, UpdateType.MODIFY);
                        dgvRowConf.CurrentRow.Cells[dgvRowConf.CurrentCell.ColumnIndex - 1].Value = "False";
                    }
                }
            }
        }

        #endregion

        #region Edit Card Values

        /// <summary>
        /// Applies a card-level edit from the parameter grid. The change goes straight to genObj
        /// instead of the controller, and a refused change puts the snapshot text back and cancels
        /// the edit.
        /// </summary>
        public void editCardVal(GenericObject genObj, string value, DataGridView dgvParams, DeviceController devCtl)
        {
            devCtrlr = devCtl;
            Hashtable oldTemp = new Hashtable();

            foreach (Parameter genPar in genObj.Parameters.Values)
            {
                Parameter oldValue = new Parameter(genPar);
                oldTemp.Add(oldValue.Key, oldValue);
            }

            // The current grid row's Tag must hold the Parameter shown on that row; the cast
            // throws for any other type.
            Parameter refParameter = (Parameter)dgvParams.Rows[dgvParams.CurrentCell.RowIndex].Tag;
            string str = refParameter.GetXmlValue(Convert.ToString(dgvParams.CurrentCell.EditedFormattedValue));
            bool changedParam = false;
            List<Parameter> changedParams = new List<Parameter>();
            // The new value goes in as the value argument, not as the text read back from the
            // cell.
            changedParam = genObj.ModifyParameter(refParameter, value, out changedParams, UpdateType.MODIFY);

            if (!changedParam)
            {
                dgvParams.CurrentCell.Value = ((Parameter)oldTemp[refParameter.Key]).XmlInnerText.ToString();
                dgvParams.CancelEdit();
            }
        }

        #endregion

        #region ValidationMethods

        /// <summary>
        /// Lists, as "CNO.PNO" text, the DI points that can serve as feedback addresses, across
        /// every button labelled "DI Module". The first pass collects the partner of each Double
        /// Indication (its PNO + 1), because that point belongs to the pair. The second pass adds
        /// all other points. For example, card 2 with children PNO 1 to 4, where PNO 2 is Double
        /// Indication, gives "2.2" and "2.4".
        /// </summary>
        public List<string> getDiPnts(List<Button> buttonList, Dictionary<Button, object> listModules)
        {
            List<string> addrStr = new List<string>();

            foreach (Button btn in buttonList)
            {
                #region DI Module

                if (btn.Text == "DI Module")
                {
                    // listModules must map a DI button to a DIModule, or the cast throws.
                    GenericObject tempModule = (DIModule)listModules[btn];
                    List<string> tempTypes = new List<string>();

                    foreach (GenericObject gObject in tempModule.ChildList)
                    {
                        DIRow diRow = (DIRow)gObject;
                        string num = ((Parameter)diRow.Parameters[colRowNo]).XmlInnerText;
                        string type = ((Parameter)diRow.Parameters["TYPE"]).XmlInnerText;
                        if (type == "Double Indication")
                        {
                            int tempNum = Convert.ToInt32(num) + 1;
                            tempTypes.Add(tempNum.ToString());
                        }
                    }

                    // tempTypes holds PNOs as text, so the Contains check below compares text, not
                    // numbers.
                    foreach (GenericObject gObject in tempModule.ChildList)
                    {
                        DIRow diRow = (DIRow)gObject;
                        string num = ((Parameter)diRow.Parameters[colRowNo]).XmlInnerText;
                        string cpno = ((Parameter)diRow.Parameters["CNO"]).XmlInnerText;
                        // The child at list position 0 gives -1 here and is never added. In the
                        // example above this is why PNO 1 is missing.
                        int incVal = tempModule.ChildList.IndexOf(diRow) - 1;
                        if (incVal > -1)
                        {
                            if (!tempTypes.Contains(num))
                            {
                                addrStr.Add(cpno + "." + num);
                            }
                        }
                    }
                }

                #endregion

            }
            return addrStr;
        }

        /// <summary>
        /// Resets one DO point whose feedback is enabled (ENFB "1") but has no chosen address
        /// (FBADDR "Select"): ENFB becomes "0", FBADDR is written as "Select" again, and CMDTOUT
        /// becomes "100". Points with an address, or with feedback off, are left as they are.
        /// pointNum is compared with PNO as text, and listModules[btnModule] must be a DOModule.
        /// </summary>
        public void validateFbadd(Button btnModule, string pointNum, Dictionary<Button, object> listModules, DeviceController devCtl)
        {
            devCtrlr = devCtl;
            List<Parameter> changedParams;

            foreach (GenericObject gObject in ((DOModule)listModules[btnModule]).ChildList)
            {
                if (((Parameter)gObject.Parameters[colRowNo]).XmlInnerText.ToString() == pointNum)
                {
                    if (((Parameter)gObject.Parameters["ENFB"]).XmlInnerText == "1")
                    {
                        if (((Parameter)gObject.Parameters["FBADDR"]).XmlInnerText == "Select")
                        {
                            changedParams = new List<Parameter>();
                            devCtrlr.ModifyParameter(gObject.Elementkey, (Parameter)gObject.Parameters["ENFB"], "0", out changedParams, UpdateType.MODIFY);
                            devCtrlr.ModifyParameter(gObject.Elementkey, (Parameter)gObject.Parameters["FBADDR"], "Select", out changedParams, UpdateType.MODIFY);
                            devCtrlr.ModifyParameter(gObject.Elementkey, (Parameter)gObject.Parameters["CMDTOUT"], "100", out changedParams, UpdateType.MODIFY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same reset to every DO point of the module.
        /// </summary>
        public void validateFbadd(Button btnModule, Dictionary<Button, object> listModules, DeviceController devCtl)
        {
            devCtrlr = devCtl;
            List<Parameter> changedParams;

            foreach (GenericObject gObject in ((DOModule)listModules[btnModule]).ChildList)
            {
                if (((Parameter)gObject.Parameters["ENFB"]).XmlInnerText == "1")
                {
                    if (((Parameter)gObject.Parameters["FBADDR"]).XmlInnerText == "Select")
                    {
                        // The pending grid edit is cancelled once for each point reset, so
                        // dgvRowConf must already be set before this overload is called.
                        dgvRowConf.CancelEdit();
                        changedParams = new List<Parameter>();
                        devCtrlr.ModifyParameter(gObject.Elementkey, (Parameter)gObject.Parameters["ENFB"], "0", out changedParams, UpdateType.MODIFY);
                        devCtrlr.ModifyParameter(gObject.Elementkey, (Parameter)gObject.Parameters["FBADDR"], "Select", out changedParams, UpdateType.MODIFY);
                        devCtrlr.ModifyParameter(gObject.Elementkey, (Parameter)gObject.Parameters["CMDTOUT"], "100", out changedParams, UpdateType.MODIFY);
                    }
                }
            }
        }

        /// <summary>
        /// Handles edits to a DO row's feedback cells: column 6 turns feedback on, column 7 holds
        /// the DI address, and column 8 is reset to "100" together with CMDTOUT. It returns false
        /// only when feedback is turned on while getDiPnts finds no usable DI point; in that case
        /// the model and grid are reset and columns 7 and 8 are locked. Other modules and columns
        /// return true with no change. currButton is kept as parent for editRowVal.
        /// </summary>
        public bool validateFBADDCell(Button btnModule, int pointNum, int colIndex, string value, int rowIndex, DataGridView dgvRow, DeviceController devCtl, List<Button> buttonList, Dictionary<Button, object> listModules, Button currButton, Button currEditButton)
        {
            dgvRowConf = dgvRow;
            devCtrlr = devCtl;

            parent = currButton;
            if (currButton.Text == "DO Module")
            {
                GenericObject genObj;
                List<Parameter> changedParams;
                /*COLINDEX 6 is for Feedback Enable and COLINDEX 7 is for Address of Feedback*/
                int val;
                // The grid passes booleans as the text "True" or "False", while the model stores
                // ENFB as "1" or "0".
                if (colIndex == 6)
                {
                    if (value == "True")
                    {
                        if (getDiPnts(buttonList, listModules).Count == 0)
                        {
                            MessageBox.Show(Resource.nodimoduleavailabletosetasfeedbackpoint);

                            foreach (GenericObject gObject in ((DOModule)listModules[currButton]).ChildList)
                            {
                                genObj = gObject;
                                // The DO child is found by comparing its PNO text with the first
                                // cell of the current row.
                                if (((Parameter)genObj.Parameters[colRowNo]).XmlInnerText.ToString() == dgvRowConf.CurrentRow.Cells[0].Value.ToString())
                                {
                                    changedParams = new List<Parameter>();
                                    devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["FBADDR"], "Select", out changedParams, UpdateType.MODIFY);
                                    devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["ENFB"], "0", out changedParams, UpdateType.MODIFY);
                                    devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["CMDTOUT"], "100", out changedParams, UpdateType.MODIFY);
                                }
                            }
                            dgvRowConf.CurrentRow.Cells[6].Value = "False";
                            editCell(false, dgvRowConf.CurrentRow.Index, 7);
                            editCell(false, dgvRowConf.CurrentRow.Index, 8);
                            return false;
                        }
                        // With DI points available, the address and timeout cells of this row are
                        // unlocked for input.
                        currRowIndex = dgvRowConf.CurrentRow.Index;
                        editCell(true, currRowIndex, 7);
                        editCell(true, currRowIndex, 8);
                    }

                }
                if (colIndex == 7)
                {
                    if (value != "Select")
                    {
                        // val is the button's 1-based position in buttonList and serves as the
                        // module part of "module.point" keys. A button not in the list gives 0.
                        val = buttonList.IndexOf(parent) + 1;
                    }
                    else if (value == "Select")
                    {
                        val = buttonList.IndexOf(parent) + 1;

                        // When the address is set back to "Select" while feedback is on, the old
                        // address is removed from addedDIPoints and the "val.PNO" key from
                        // confDIPoints. If ENFB is "1" and Cells[7] shows "Select", the row is
                        // reset the same way as when no DI point exists. For example, module 2,
                        // point 3 removes the key "2.3".
                        if (dgvRowConf.CurrentRow.Cells[6].Value.ToString() == "True")
                        {
                            #region modify logic for delete
                            foreach (GenericObject gObject in ((DOModule)listModules[currButton]).ChildList)
                            {
                                genObj = gObject;
                                string numOD = ((Parameter)genObj.Parameters[colRowNo]).XmlInnerText;
                                string addrStrOD = ((Parameter)genObj.Parameters["FBADDR"]).XmlInnerText;
                                if (numOD.ToString() == dgvRowConf.CurrentRow.Cells[0].Value.ToString())
                                {
                                    if (devCtrlr.addedDIPoints.Contains(addrStrOD.ToString()))
                                    {
                                        devCtrlr.addedDIPoints.Remove(addrStrOD.ToString());
                                    }
                                    if (devCtrlr.confDIPoints.ContainsKey(val.ToString() + "." + numOD.ToString()))
                                    {
                                        devCtrlr.confDIPoints.Remove(val.ToString() + "." + numOD.ToString());
                                    }
                                    if (((Parameter)genObj.Parameters["ENFB"]).XmlInnerText == "1")
                                    {
                                        if (dgvRowConf.CurrentRow.Cells[7].Value.ToString() == "Select")
                                        {
                                            changedParams = new List<Parameter>();
                                            devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["ENFB"], "0", out changedParams, UpdateType.MODIFY);
                                            devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["FBADDR"], "Select", out changedParams, UpdateType.MODIFY);
                                            devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["CMDTOUT"], "100", out changedParams, UpdateType.MODIFY);

                                            dgvRowConf.CurrentRow.Cells[6].Value = "False";
                                            dgvRowConf.CurrentRow.Cells[8].Value = "100";
                                            editCell(false, dgvRowConf.CurrentRow.Index, 7);
                                            editCell(false, dgvRowConf.CurrentRow.Index, 8);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }

                        // Second pass: if the model still holds a real address for this point,
                        // handlePoints releases it, using pointNum as the point part of the key.
                        foreach (GenericObject gObject in ((DOModule)listModules[currButton]).ChildList)
                        {
                            genObj = gObject;
                            if (((Parameter)genObj.Parameters[colRowNo]).XmlInnerText.ToString() == dgvRowConf.CurrentRow.Cells[0].Value.ToString())
                            {
                                if (((Parameter)genObj.Parameters["FBADDR"]).XmlInnerText.ToString() != "Select")
                                {
                                    handlePoints(genObj, pointNum, val);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Claims the DI address value for DO point pno. A free address first releases any old
        /// claim of that point through handlePoints, is then added to addedDIPoints, and is mapped
        /// from "index.rowIndex" in confDIPoints; the method then returns true. A taken address
        /// shows its owner, drops this point's "index.pno" claim, resets its FBADDR to "Select" in
        /// the grid and the model, and returns false.
        /// </summary>
        private bool handleAddedDIPoints(string value, int pno, int rowIndex, int index, Dictionary<Button, object> listModules, Button currButton, Button currEditButton)
        {
            GenericObject genObj;

            if (!devCtrlr.addedDIPoints.Contains(value.ToString()))
            {
                foreach (GenericObject gObject in ((GenericObject)listModules[currButton]).ChildList)
                {
                    genObj = gObject;
                    if (((Parameter)genObj.Parameters[colRowNo]).XmlInnerText == pno.ToString())
                    {
                        handlePoints(genObj, pno, index);
                    }
                }
                string str = index.ToString() + "." + rowIndex.ToString();
                devCtrlr.addedDIPoints.Add(value.ToString());
                devCtrlr.confDIPoints.Add(str, value.ToString());
                return true;
            }
            else
            {
                string strtemp = string.Empty;
                // The owner is found by searching the dictionary by value; if several keys map to
                // the same address, the last one enumerated is reported.
                foreach (string key1 in devCtrlr.confDIPoints.Keys)
                {
                    if (value == devCtrlr.confDIPoints[key1])
                    {
                        strtemp = key1;
                    }
                }
                string[] strVal = null;
                if (strtemp != string.Empty)
                {
                    strVal = strtemp.Split('.');

                    // The key is split at the dot and shown as point (the part after the dot) and
                    // module (the part before it); for key "3.5" that is point 5 of module 3.
                    MessageBox.Show(Resource.thisvalueisalreadyconfiguredinpoint + " " + strVal[1].ToString() + " " + Resource.ofmodule + " " + strVal[0].ToString() + ".", Resource.error);
                }
                if (devCtrlr.confDIPoints.Count != 0)
                {

                    // This point's own claim is removed from both collections so the rejected
                    // address is not left attached to it.
                    if (devCtrlr.confDIPoints.ContainsKey(index.ToString() + "." + pno.ToString()))
                    {
                        devCtrlr.addedDIPoints.Remove(devCtrlr.confDIPoints[index.ToString() + "." + pno.ToString()]);
                        devCtrlr.confDIPoints.Remove(index.ToString() + "." + pno.ToString());
                    }
                }
                // listModules[currEditButton] must be a DOModule, or the cast throws.
                foreach (GenericObject gObject in ((DOModule)listModules[currEditButton]).ChildList)
                {
                    genObj = gObject;
                    if (((Parameter)genObj.Parameters[colRowNo]).XmlInnerText.ToString() == pno.ToString())
                    {
                        List<Parameter> changedParams = new List<Parameter>();
                        dgvRowConf.CurrentRow.Cells[7].Value = "Select";
                        devCtrlr.ModifyParameter(genObj.Elementkey, (Parameter)genObj.Parameters["FBADDR"], "Select", out changedParams, UpdateType.MODIFY);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Releases a DO point's feedback claim: its current FBADDR text is removed from
        /// addedDIPoints, and the key "index.pno" (for example "3.5") is removed from confDIPoints.
        /// Each removal happens only when the entry is present, so calling this on an unclaimed
        /// point changes nothing.
        /// </summary>
        private void handlePoints(GenericObject genObj, int pno, int index)
        {
            if (devCtrlr.addedDIPoints.Contains(((Parameter)genObj.Parameters["FBADDR"]).XmlInnerText.ToString()))
            {
                devCtrlr.addedDIPoints.Remove(((Parameter)genObj.Parameters["FBADDR"]).XmlInnerText.ToString());
            }
            // The key is built from index and pno, not read from FBADDR, so it must follow the
            // "module.point" form used when the claim was added.
            if (devCtrlr.confDIPoints.ContainsKey(index.ToString() + "." + pno.ToString()))
            {
                devCtrlr.confDIPoints.Remove(index.ToString() + "." + pno.ToString());
            }
        }

        /// <summary>
        /// Decides whether a DI point may become Double Indication; any other value returns true at
        /// once. A refusal shows the reason, puts "Single Indication" back into Cells[3], cancels
        /// the edit and returns false. Three cases refuse: cpno itself is already a feedback
        /// address; the point is 16 and has no next point; or the next point is a feedback address
        /// or is itself Double Indication.
        /// </summary>
        public bool checkDIValidity(string value, DeviceController devctlr, DataGridView dgvRow, int index, string cpno)
        {
            dgvRowConf = dgvRow;
            if (value == "Double Indication")
            {
                // If cpno is in addedDIPoints but no confDIPoints value matches it, the loop finds
                // nothing and the method ends with true.
                if (devctlr.addedDIPoints.Contains(cpno))
                {
                    foreach (KeyValuePair<string, string> kvpPair in devctlr.confDIPoints)
                    {
                        if (kvpPair.Value.ToString() == cpno)
                        {
                            string str = kvpPair.Key.ToString();
                            string[] strVal = str.Split('.');
                            MessageBox.Show(Resource.thepointisalreadyconfiguredasfeedbackaddressforthepoint + " " + strVal[1].ToString() + " " + Resource.ofmodule + " " + strVal[0].ToString() + ".", Resource.error);
                            dgvRowConf.CurrentRow.Cells[3].Value = "Single Indication";
                            dgvRowConf.CancelEdit();
                            return false;
                        }
                    }
                }
                else
                {
                    // Points are numbered up to 16, so point 16 has no partner for the pair.
                    if (Convert.ToInt32(dgvRowConf.CurrentRow.Cells[0].Value) == 16)
                    {
                        MessageBox.Show(Resource.thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint, Resource.error);
                        dgvRowConf.CurrentRow.Cells[3].Value = "Single Indication";
                        dgvRowConf.CancelEdit();
                        return false;
                    }

                    // cpno is rebuilt as the partner's address; for example, index 2 and current
                    // point 7 give "2.8".
                    cpno = index.ToString() + "." + (Convert.ToInt32(dgvRowConf.CurrentRow.Cells[0].Value) + 1).ToString();

                    if (devctlr.addedDIPoints.Contains(cpno))
                    {
                        foreach (KeyValuePair<string, string> kvpPair in devctlr.confDIPoints)
                        {
                            if (kvpPair.Value.ToString() == cpno)
                            {
                                string str = kvpPair.Key.ToString();
                                string[] strVal = str.Split('.');
                                MessageBox.Show(Resource.thenextdipointisalreadyconfiguredasfeedbackaddressforthepoint + " " + strVal[1].ToString() + " " + Resource.ofmodule + " " + strVal[0].ToString() + ".", Resource.error);
                                dgvRowConf.CurrentRow.Cells[3].Value = "Single Indication";
                                dgvRowConf.CancelEdit();
                                return false;
                            }
                        }
                    }

                    // The grid row whose first cell equals the partner number decides the result:
                    // Single Indication allows the pair, and anything else refuses it. If no such
                    // row exists, the method ends with true.
                    for (int i = 0; i < dgvRowConf.Rows.Count; i++)
                    {
                        DataGridViewRow dr = dgvRowConf.Rows[i];

                        if (Convert.ToInt32(dgvRowConf.CurrentRow.Cells[0].Value) + 1 == Convert.ToInt32(dr.Cells[0].Value))
                        {
                            if (dr.Cells[3].Value.ToString() == "Single Indication")
                            {
                                return true;
                            }
                            else
                            {
                                MessageBox.Show(Resource.thepointcannotbeconfiguredasdoubleindicationasthenextpointisalreadyconfiguredasdoubleindication, Resource.error);
                                dgvRowConf.CurrentRow.Cells[3].Value = "Single Indication";
                                dgvRowConf.CancelEdit();
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true for every call and checks nothing.
        /// </summary>
        public bool cellValueChangedEvent()
        {
            return true;
        }

        #endregion

        #endregion
        #endregion
    }
}
