/*
 * Edits one IO channel row of an FRTU card in a modal dialog with three tabs: general parameters,
 * logic parameters and, for most rows, counter parameters. The constructors copy the row's
 * parameters, and those of its counter row, into the oldParameters and oldIOParams snapshots. Cell
 * handlers then write edits straight into the live row objects. Saving sends every parameter that
 * differs from its snapshot through the device controller and takes fresh snapshots; answering No
 * at the close prompt writes the snapshot values back. Next and Prev save or skip, then load the
 * neighbouring point number on the same card and rebuild the snapshots and grids, so currentRow,
 * elementKey, pointNo and both snapshots always refer to the same point.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;

using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// This form is used to view/ modify coresponding Row parameters.
    /// </summary>
    public class fclsFRTUPopUp : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true at the start of the FormClosing handler, before the edit check and any save
        /// prompt run.
        /// </summary>
        private bool formClosing = false;
        private bool closeClicked = false;

        /// <summary>
        /// Key of currentRow, passed to configCtrl.GetObject and dgvParamFns.ValidateParam. Next
        /// and Prev reassign it together with currentRow, so it always names the row on screen.
        /// </summary>
        private String elementKey;
        /// <summary>
        /// Card caption given by the caller. getRow and the help menu switch on its exact text ("DI
        /// Module", "DO Module", "AI Module"), while getMaxLimit and the DO checks test only
        /// substrings, so any other caption makes getRow return null.
        /// </summary>
        private String cardText;
        /// <summary>
        /// Row being edited. It is declared as GenericObject but cast to Row, DORow, DIRow or AIRow
        /// according to the card, so its runtime type must match cardText.
        /// </summary>
        private GenericObject currentRow;
        /// <summary>
        /// Card whose ChildList isValidOT scans for the next point. The CPU-grid constructor sets
        /// it to null.
        /// </summary>
        private GenericObject Module;

        /// <summary>
        /// Point number parsed from the row's PNO parameter and counted from 1. It is compared with
        /// maxLimit to enable the navigation buttons and with pointNo - 1 to find the previous
        /// point.
        /// </summary>
        private Int32 pointNo;
        /// <summary>
        /// Refers to currentRow.Parameters itself rather than a copy, so it sees every edit the
        /// grids make.
        /// </summary>
        private Hashtable parameters;

        /// <summary>
        /// Baseline copies of currentRow's parameters keyed by Parameter.Key, made with the
        /// Parameter copy constructor. CheckforEdit and updateData compare XmlInnerText against it,
        /// so it must be rebuilt whenever currentRow changes or a save completes.
        /// </summary>
        private Hashtable oldParameters;
        private Hashtable ioParams;

        /// <summary>
        /// Same kind of baseline for the counter row returned by getCounterRow. It stays empty when
        /// the row has no counter, and then every counter comparison finds nothing.
        /// </summary>
        private Hashtable oldIOParams;

        ConfigurationController configCtrl;
        private fclsFRTU FRTU;
        /// <summary>
        /// Row-configuration grid passed by the second constructor. When it is set, a logic name
        /// chosen in the general grid is also written into its row at cpuRowIndex.
        /// </summary>
        private DataGridView dgvCPU = null;
        private int cpuRowIndex = 0;

        /// <summary>
        /// Highest point number on the card: 8 for an AI module and 16 otherwise. It bounds Next
        /// navigation and the double-point checks.
        /// </summary>
        int maxLimit;
        /// <summary>
        /// Holds the CellValue of the "Device Name" parameter after that cell is left.
        /// </summary>
        private string oldFileName;
        /// <summary>
        /// Static form reference returned by Instance.
        /// </summary>
        static fclsFRTUPopUp instance;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpBoxBtns;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvParameters;
        /// <summary>
        /// Edit trackers, one per grid. EditingControlShowing calls Watch, the commit handlers run
        /// only while IsDirty reports a pending change, and they call Applied after committing.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();
        private GridCellEdit logicEdit = new GridCellEdit(), counterEdit = new GridCellEdit();
        private GroupBox grpBoxNavi;
        private GroupBox groupBox1;
        private Button btnClose;
        private Button btnOK;
        private Button btnNext;
        private Button btnPrev;
        private SplitContainer splitContainer1;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private TabPage tabLogic;
        private KryptonDataGridView dgvLogicParams;
        private TabPage tabCounter;
        private KryptonDataGridView dgvCounterParams;

        /// <summary>
        /// Builds the controls only. currentRow, cardText and the snapshots stay null, so the grid
        /// and button handlers need one of the other constructors.
        /// </summary>
        public fclsFRTUPopUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the static instance field; the row argument is not consulted.
        /// </summary>
        public static fclsFRTUPopUp Instance(Row row)
        {
            return instance;
        }

        /// <summary>
        /// Constructor which takes Row reference and EasyConnect Object reference as arguments.
        /// </summary>
        /// <param name="row">Row reference which will be modified using this pop up.</param>
        public fclsFRTUPopUp(Row row, fclsFRTU parent, GenericObject cardModule, string text)
        {
            // The steps below must keep this order: cardText before getMaxLimit, the DO parameter
            // refresh before the snapshot, and modifyDiagpoint before DisplayTabParams so the
            // enabled flags are set when the grids are built.
            InitializeComponent();
            configCtrl = ConfigurationController.Instance();
            currentRow = row;
            Module = cardModule;
            cardText = text;
            // Convert.ToInt32 throws a FormatException if PNO holds non-numeric text, so every row
            // needs a numeric PNO.
            pointNo = Convert.ToInt32(((Parameter)currentRow.Parameters["PNO"]).XmlInnerText);
            FRTU = parent;
            // The title becomes, for example, "DO Module-IO Channel-3". The later Contains("DO")
            // tests read this title to decide whether currentRow is a DORow.
            this.Text = cardText + "-IO Channel-" + pointNo.ToString();
            maxLimit = getMaxLimit();
            // Counter row of this point, or null. Each of its parameters is copied so counter
            // edits can be detected and reverted like the row's own.
            GenericObject counterRow = configCtrl.getCounterRow(row);
            oldIOParams = new Hashtable();
            if (counterRow != null)
            {
                foreach (Parameter param in counterRow.Parameters.Values)
                {
                    Parameter newParam = new Parameter(param);
                    oldIOParams.Add(newParam.Key, newParam);
                }
            }
            // For DO rows, isClosing is cleared and the parameters are refreshed against the
            // FRTU's current DI point list before the snapshot, so the refreshed values become the
            // baseline rather than counting as edits.
            if (this.Text.Contains("DO"))
            {
                ((DORow)currentRow).isClosing = false;
                ((DORow)currentRow).updateParameters(FRTU.getDiPoints());
            }

            // A duplicate Key would make Hashtable.Add throw, so each parameter key must be unique
            // within a row.
            oldParameters = new Hashtable();
            foreach (Parameter param in row.Parameters.Values)
            {
                Parameter newParam = new Parameter(param);
                oldParameters.Add(newParam.Key, newParam);
            }

            elementKey = currentRow.Elementkey;
            parameters = currentRow.Parameters;
            // Locks and unlocks cells for diagnostic-style rows before the grids copy their
            // enabled state.
            modifyDiagpoint(row);
            DisplayTabParams(true);

            // Both buttons start disabled and are re-enabled by bounds. On a 16-point card, point
            // 16 keeps Next disabled and point 1 keeps Prev disabled.
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            if (pointNo < maxLimit)
            {
                btnNext.Enabled = true;
            }
            if (pointNo > 1)
            {
                btnPrev.Enabled = true;
            }
            // Index 2 is the counter tab, because InitializeComponent adds the tabs in the order
            // general, logic, counter. Analog input rows therefore show only two tabs.
            if(row.BasicType== BasicTypes.ANALOG_INPUT)
            {
                tabControl.TabPages.RemoveAt(2);
            }
        }

        /// <summary>
        /// Variant opened from a row-configuration grid: there is no card module, navigation stays
        /// off, the counter tab is always removed, and only NAME starts editable.
        /// </summary>
        public fclsFRTUPopUp(Row row, fclsFRTU parent, string text, DataGridView dgvRowConf, int rowIndex)
        {
            InitializeComponent();
            configCtrl = ConfigurationController.Instance();
            currentRow = row;
            Module = null;
            cardText = text;
            // PNO is still parsed here because DisplayTabParams uses pointNo - 1 to look up the
            // previous point.
            pointNo = Convert.ToInt32(((Parameter)currentRow.Parameters["PNO"]).XmlInnerText);
            FRTU = parent;
            // Kept so a logic name picked in the general grid can be copied into this grid's row.
            this.dgvCPU = dgvRowConf;
            this.cpuRowIndex = rowIndex;
            this.Text = cardText + "-IO Channel-" + pointNo.ToString();
            maxLimit = getMaxLimit();
            GenericObject counterRow = configCtrl.getCounterRow(row);
            oldIOParams = new Hashtable();
            if (counterRow != null)
            {
                foreach (Parameter param in counterRow.Parameters.Values)
                {
                    Parameter newParam = new Parameter(param);
                    oldIOParams.Add(newParam.Key, newParam);
                }
            }
            if (this.Text.Contains("DO"))
            {
                ((DORow)currentRow).isClosing = false;
                ((DORow)currentRow).updateParameters(FRTU.getDiPoints());
            }

            oldParameters = new Hashtable();
            foreach (Parameter param in row.Parameters.Values)
            {
                Parameter newParam = new Parameter(param);
                oldParameters.Add(newParam.Key, newParam);
            }

            elementKey = currentRow.Elementkey;
            parameters = currentRow.Parameters;

            // Every parameter except NAME is locked before modifyDiagpoint runs, so that method
            // can still re-enable LOGICEN on diagnostic rows.
            foreach (Parameter param in currentRow.Parameters.Values)
            {
                if (param.Key == "NAME")
                    param.IsCellEnabled = true;
                else
                    param.IsCellEnabled = false;
            }
            modifyDiagpoint(row);
            DisplayTabParams(true);

            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            // The counter tab is removed unconditionally here, so the tab index 2 test in
            // tabControl_SelectedIndexChanged can never match.
            tabControl.TabPages.RemoveAt(2);
        }

        /// <summary>
        /// Applies only when the row is a diagnostic point, a DR trigger or one of the listed
        /// counter and indicator row types. Every parameter outside the logic profile columns is
        /// disabled, then NAME is enabled, along with LOGICEN on digital or analog input and output
        /// rows.
        /// </summary>
        private void modifyDiagpoint(Row profileRow)
        {
            bool isDiagP = false;
            // An isDiagP value of false leaves every flag as the caller set it.
            if (profileRow.IsDiagPoint || profileRow.IsDRtrigger || profileRow.rowType == RowType.DBFRPOINT || profileRow.rowType == RowType.DISTRBNCEPOINT || profileRow.rowType == RowType.FAILEDCOUNTER || profileRow.rowType == RowType.FAILEDRESPONSECNTR || profileRow.rowType == RowType.FILEINDICATOR || profileRow.rowType == RowType.IOCOUNTER || profileRow.rowType == RowType.SENDREQSTCNTR || profileRow.rowType == RowType.TRANSMITCOUNTER||profileRow.rowType==RowType.DIAGNOSTIC)
                isDiagP = true;

            if (isDiagP)
            {
                foreach (Parameter param in profileRow.Parameters.Values)
                {
                    // Logic profile parameters keep their current enabled flag here.
                    if (!Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                    { param.IsCellEnabled = false; }
                    // Because && binds tighter than ||, NAME is enabled for every BasicType; only
                    // LOGICEN depends on the row being DI, DO, AI or AO.
                    if (param.Key == "NAME" || param.Key == "LOGICEN" && (profileRow.BasicType == BasicTypes.DIGITAL_OUTPUT || profileRow.BasicType == BasicTypes.DIGITAL_INPUT || profileRow.BasicType == BasicTypes.ANALOG_OUTPUT || profileRow.BasicType == BasicTypes.ANALOG_INPUT))
                    {
                        param.IsCellEnabled = true;
                        if (param.Key == "LOGICEN")
                        {
                            // Runs the row's logic update with LOGICEN's present value, so the
                            // logic parameters that depend on it match that value before display.
                            profileRow.modifyLogicParameters(param, param.XmlInnerText, profileRow, UpdateType.MODIFY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits currentRow's parameters by the logic profile column names: logic keys go to the
        /// logic grid and the rest to the general grid. With isModify set to true, NAME is enabled
        /// and the logic grid starts at row 0; otherwise it starts after the general grid's row
        /// count.
        /// </summary>
        private void DisplayTabParams(bool isModify)
        {
            Hashtable logicParams = new Hashtable();
            Hashtable generalParams = new Hashtable();
            foreach (Parameter param in currentRow.Parameters.Values)
            {
                if (Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                    logicParams.Add(param.Key, param);
                else
                    generalParams.Add(param.Key, param);

                // This unlock runs before the previous-point check below, so that check can still
                // lock NAME again.
                if (param.Key == "NAME" && isModify == true)
                {
                    param.IsCellEnabled = true;
                }
            }
            // Looks up the previous point on the same card. For point 1 it searches for point 0,
            // finds nothing and gets null; for a caption that is not one of the three module names
            // it also gets null.
            GenericObject rowTERMCNTR = getRow(pointNo - 1, cardText);

            if (rowTERMCNTR != null)
            {
                Parameter prevRowParam = (Parameter)rowTERMCNTR.Parameters["TYPE"];
                if (prevRowParam != null)
                {
                    // If the previous point is a double type, this point is the second half of
                    // that pair and its NAME is locked. Example: point 5 with point 4's TYPE set
                    // to "Double Command" shows NAME read-only.
                    if (prevRowParam.CellValue == "Double Indication" || prevRowParam.CellValue == "Double Command")
                    {
                        ((Parameter)currentRow.Parameters["NAME"]).IsCellEnabled = false;
                    }
                }
            }

           
            dgvParamFns.DisplayParameters(dgvParameters, generalParams);
            int rowIndex = 0;
            if (!isModify)
                rowIndex = dgvParameters.RowCount;
            // The logic grid receives the start index, so a non-modify display places its rows
            // after the general rows.
            dgvParamFns.DisplayParametersforLogic(dgvLogicParams, logicParams, rowIndex, isModify);

        }

        //IO channel POP up form will be launched only from FRTU
        private int getMaxLimit()
        {
            // Only the substring "AI Module" selects 8; "DI Module", "DO Module" or any other
            // caption selects 16.
            int maxLimit = 8;
            if (!cardText.Contains("AI Module"))
            {
                maxLimit = 16;
            }
            return maxLimit;
        }

        /// <summary>
        /// Adds the header height, every row height and 35 pixels. Example: a 20-pixel header and
        /// 10 rows of 22 pixels give 20 + 220 + 35 = 275.
        /// </summary>
        private int dgvHeight()
        {
            int height = dgvParameters.ColumnHeadersHeight;
            foreach (DataGridViewRow row in dgvParameters.Rows)
                height += row.Height;
            return (height + 35);
        }

        /// <summary>
        /// Compares the XmlInnerText of every live parameter with the snapshot entry that has the
        /// same key. Keys missing from the snapshot are ignored, and each loop stops at its first
        /// difference. The counter row is checked the same way against oldIOParams.
        /// </summary>
        private bool CheckforEdit()
        {
            bool isEdited = false;
            Hashtable tableParams = new Hashtable();
            tableParams = currentRow.Parameters;
            foreach (Object obj in tableParams.Values)
            {
                Parameter param;
                param = (Parameter)obj;
                if (oldParameters.ContainsKey(param.Key))
                {
                    if (((Parameter)oldParameters[param.Key]).XmlInnerText != param.XmlInnerText)
                    {
                        isEdited = true;
                        break;
                    }
                }
            }

            // The counter row is cast to IOCounter, so getCounterRow is expected to return that
            // type or null; null skips the counter comparison.
            IOCounter counter = (IOCounter)configCtrl.getCounterRow((Row)currentRow);
            Hashtable ioParams = new Hashtable();
            if (counter != null)
            {
                ioParams = counter.Parameters;

                foreach (Object obj in ioParams.Values)
                {
                    Parameter param;
                    param = (Parameter)obj;
                    if (oldIOParams.ContainsKey(param.Key))
                    {
                        if (((Parameter)oldIOParams[param.Key]).XmlInnerText != param.XmlInnerText)
                        {
                            isEdited = true;
                            break;
                        }
                    }
                }
            }

            return isEdited;
        }

        /// <summary>
        /// Asks Yes/No/Cancel. Yes validates and then saves with updateData(1). No reverts with
        /// updateData(0). Both return true, while Cancel or any failed validation returns false.
        /// Callers treat false as "stay on this point", which keeps the dialog open or blocks
        /// navigation.
        /// </summary>
        private bool saveData()
        {
            bool value = true;
            DialogResult dialog = MessageBox.Show(Resource.thepointdataisntsaveddoyouwanttosavethedata, Resource.close, MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Question);
            if (dialog == DialogResult.Yes)
            {
                if (cardText.Contains("DO"))
                {
                    // A DO point with feedback enabled must have a feedback address picked before
                    // anything is saved.
                    if (!isValidFBAddr())
                    {
                        MessageBox.Show(Resource.pleaseconfigurefeedbackaddress, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                if (dgvLogicParams != null)
                {
                    // Every logic-grid row is checked: NAME against the device's existing logic
                    // names, and every editable value cell through ValidateParam. The first
                    // failure aborts the save and returns false.
                    foreach (DataGridViewRow row in dgvLogicParams.Rows)
                    {
                        Parameter param = (Parameter)row.Tag;
                        string value3 = param.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));
                        if (param.Key == "NAME")
                        {
                            bool isValid = validateLogicName(value3);
                            if (!isValid)
                            {
                                return false;
                            }
                        }
                        // Read-only cells are skipped, so locked values never block a save.
                        if (!row.Cells["colParamValue"].ReadOnly)
                            {

                                if (!dgvParamFns.ValidateParam(elementKey, param, value3))
                                {
                                    return false;
                                }
                            }


                    }
                }

                if (currentRow.Parameters.Contains("LOGICEN"))
                {
                    // With logic enabled, the row's NAME is checked once more. If the device has
                    // no logic engine master yet, AddVariableChilds runs on the row's
                    // great-grandparent key before the save.
                    if (((Parameter)currentRow.Parameters["LOGICEN"]).XmlInnerText == "1")
                    {
                        bool isValid = validateLogicName(((Parameter)currentRow.Parameters["NAME"]).XmlInnerText);
                        if (!isValid)
                        {
                            return false;
                        }

                        if (!(configCtrl.GetDeviceController(KeyGenerator.GetDeviceID(currentRow.Elementkey)).isLogicEngineMasterExists()))
                        {
                            configCtrl.AddVariableChilds(currentRow.Parent.Parent.Parent.Elementkey);
                        }
                    }
                }
                updateData(1);
            }
            else if (dialog == DialogResult.No)
            {
                // No restores the snapshot values into the model, and the method still returns
                // true so the caller continues to close or navigate.
                updateData(0);
            }
            else
                value = false;

            return value;
        }

        /// <summary>
        /// Returns false only when ENFB is "1" and FBADDR still reads "Select". The row must carry
        /// both keys, because a missing entry casts to null and reading XmlInnerText from it
        /// throws.
        /// </summary>
        private bool isValidFBAddr()
        {
            if (((Parameter)currentRow.Parameters["ENFB"]).XmlInnerText == "1" && ((Parameter)currentRow.Parameters["FBADDR"]).XmlInnerText == "Select")
                return false;
            else
                return true;
        }

        /// <summary>
        /// This function will save/ update FRTU data before closing  according to save type. saveType is 1 when save action is triggered and 0 when close  action is triggered.
        /// </summary>
        /// <param name="saveType">Save Type</param>
        private bool updateData(int saveType)
        {
            // Receives the dependent parameters from each ModifyParameter call; every call
            // replaces it.
            List<Parameter> modParams = new List<Parameter>();
            // Looked up once, so the counter branches below act on the counter that exists at the
            // moment of the save or revert.
            IOCounter counter = (IOCounter)configCtrl.getCounterRow((Row)currentRow);

            // Sets the global refresh flag before any parameter changes.
            EventAlarmConstants.refreshDGVRows = true;
            switch (saveType)
            {
                // Save: each live parameter whose XmlInnerText differs from its snapshot is passed
                // to the device controller with its current value, so the controller applies it
                // through its own dependency handling. This happens only while configCtrl still
                // resolves the element key.
                case 1:
                    foreach (Object obj in currentRow.Parameters.Values)
                    {
                        Parameter param;
                        param = (Parameter)obj;
                        if (oldParameters.ContainsKey(param.Key))
                        {
                            if (((Parameter)oldParameters[param.Key]).XmlInnerText != param.XmlInnerText)
                            {
                                if (configCtrl.GetObject(elementKey) != null)
                                {
                                    FRTU.devctlr.ModifyParameter(currentRow.Elementkey, param, param.XmlInnerText, out modParams, UpdateType.MODIFY);
                                    currentRow.isModified = true;
                                }
                            }
                        }
                    }
                    if (counter != null)
                    {
                        foreach (Object obj in counter.Parameters.Values)
                        {
                            Parameter param;
                            param = (Parameter)obj;
                            if (oldIOParams.ContainsKey(param.Key))
                            {
                                if (((Parameter)oldIOParams[param.Key]).XmlInnerText != param.XmlInnerText)
                                {
                                    if (configCtrl.GetObject(counter.Elementkey) != null)
                                    {
                                        FRTU.devctlr.ModifyParameter(counter.Elementkey, param, param.XmlInnerText, out modParams, UpdateType.MODIFY);
                                        // The counter is saved at its parent and row number after
                                        // each changed counter parameter.
                                        counter.Save(counter.Parent, counter.RowNumber, true);
                                        counter.isModified = true;
                                    }
                                }
                            }
                        }
                        // New snapshots of the counter and the row make the saved values the
                        // baseline, so a later CheckforEdit reports no edits until the user
                        // changes something else.
                        oldIOParams = new Hashtable();
                        foreach (Parameter param in counter.Parameters.Values)
                        {
                            Parameter newParam = new Parameter(param);
                            oldIOParams.Add(newParam.Key, newParam);
                        }
                    }
                    oldParameters = new Hashtable();
                    foreach (Parameter param in currentRow.Parameters.Values)
                    {
                        Parameter newParam = new Parameter(param);
                        oldParameters.Add(newParam.Key, newParam);
                    }

                    break;
                // Revert: the loop walks the snapshot and, for each key whose live value differs,
                // writes the old XmlInnerText back through the device controller. Keys added to
                // the row after the snapshot are left alone.
                case 0:
                    // isClosing is set on the DORow before the restore loop runs and set again
                    // after it.
                    if (this.Text.Contains("DO"))
                    {
                        ((DORow)currentRow).isClosing = true;
                    }

                    foreach (Parameter param in oldParameters.Values)
                    {
                        if (currentRow.Parameters.ContainsKey(param.Key))
                        {
                            if (((Parameter)currentRow.Parameters[param.Key]).XmlInnerText != param.XmlInnerText)
                            {
                                if (configCtrl.GetObject(elementKey) != null)
                                {
                                    FRTU.devctlr.ModifyParameter(currentRow.Elementkey, ((Parameter)currentRow.Parameters[param.Key]), param.XmlInnerText, out modParams, UpdateType.MODIFY);
                                    currentRow.isModified = true;
                                }
                            }
                        }
                    }

                    if (counter != null)
                    {
                        foreach (Parameter param in oldIOParams.Values)
                        {
                            if (counter.Parameters.ContainsKey(param.Key))
                            {
                                if (((Parameter)counter.Parameters[param.Key]).XmlInnerText != param.XmlInnerText)
                                {
                                    if (configCtrl.GetObject(counter.Elementkey) != null)
                                    {
                                        // The live Parameter object is passed with the snapshot
                                        // value, so the counter's own parameter instance receives
                                        // the old text.
                                        FRTU.devctlr.ModifyParameter(counter.Elementkey, ((Parameter)counter.Parameters[param.Key]), param.XmlInnerText, out modParams, UpdateType.MODIFY);
                                        counter.Save(counter.Parent, counter.RowNumber, true);
                                        counter.isModified = true;
                                    }
                                }
                            }
                        }
                    }
                    if (this.Text.Contains("DO"))
                    {
                        ((DORow)currentRow).isClosing = true;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Scans the ChildList of the card that owns currentRow for the row whose PNO text equals
        /// pno. It returns the last match or null. The cast depends on the caption, so currentRow
        /// must be a DORow, DIRow or AIRow to match "DO Module", "DI Module" or "AI Module".
        /// </summary>
        private GenericObject getRow(Int32 pno, string text)
        {
            GenericObject row = null;
            switch (text)
            {

                case "DO Module":
                    for (int i = 0; i < ((DORow)currentRow).Card.ChildList.Count; i++)
                    {
                        GenericObject temp = ((DORow)currentRow).Card.ChildList[i];
                        if (((Parameter)temp.Parameters["PNO"]).XmlInnerText == pno.ToString())
                        {
                            row = (DORow)temp;
                        }
                    }
                    break;
               
                case "DI Module":
                    {
                        for (int i = 0; i < ((DIRow)currentRow).Card.ChildList.Count; i++)
                        {
                            GenericObject temp = ((DIRow)currentRow).Card.ChildList[i];
                            if (((Parameter)temp.Parameters["PNO"]).XmlInnerText == pno.ToString())
                            {
                                row = (DIRow)temp;
                            }
                        }
                    }
                    break;

                case "AI Module":
                    {
                        for (int i = 0; i < ((AIRow)currentRow).Card.ChildList.Count; i++)
                        {
                            GenericObject temp = ((AIRow)currentRow).Card.ChildList[i];
                            if (((Parameter)temp.Parameters["PNO"]).XmlInnerText == pno.ToString())
                            {
                                row = (AIRow)temp;
                            }
                        }
                    }
                    break;
                default:
                    break;

            }
            return row;
        }

        /// <summary>
        /// Commits the current general-grid cell. It validates the edited text, normalises range
        /// integers and floats, and, only when isCalledModifyParameter is true, writes the value
        /// into the model. Whatever the flag, it then re-snapshots the counter when ENCNTR is the
        /// parameter and updates interdependent parameters.
        /// </summary>
        private void ModifyParameter(bool isCalledModifyParameter)
        {
            Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;

            /**************** Starting Validations which should be independent of Configuration Validations  ***********************/
            string paramValue = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));
            // On a failed validation the edit is cancelled and the method returns before any model
            // change.
            if (!dgvParamFns.ValidateParam(elementKey, param, paramValue))
            {
                dgvParameters.CancelEdit();
                return;
            }
            /**************** Ending Validations which should be independent of Configuration Validations  ***********************/

            if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                // Range-checked integers are re-rendered through Int64, so "007" becomes "7".
                // Convert.ToInt64 throws on non-integer text, and the calling handlers catch that
                // and show its message.
                paramValue = Convert.ToString(Convert.ToInt64(paramValue));
                dgvParameters.EndEdit();
                dgvParameters.CurrentCell.Value = paramValue;
            }
            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                // A float without a decimal point gets one decimal place, so "5" becomes "5.0".
                // The separator follows the current culture.
                if (!paramValue.Contains("."))
                    paramValue = String.Format("{0:F1}", Convert.ToDouble(paramValue));
            }
            List<Parameter> modifiedParams;

            if (isCalledModifyParameter)
            {
                modifiedParams = new List<Parameter>();
                // Elements known to the controller go through configCtrl, and the cells of
                // dependent parameters in both grids are refreshed. A rejected change cancels the
                // cell edit. Otherwise the row applies the change itself and no dependent cells
                // are refreshed.
                if (configCtrl.GetObject(elementKey) != null)
                {
                    if (configCtrl.ModifyParameter(elementKey, param, paramValue, out modifiedParams, UpdateType.MODIFY))
                    {
                        dgvParamFns.ModifyDependencyParameters(dgvParameters, dgvLogicParams, modifiedParams);
                    }
                    else
                    {
                        dgvParameters.CancelEdit();
                    }
                }
                else
                {
                    currentRow.ModifyParameter(param, paramValue, out modifiedParams, UpdateType.MODIFY);
                }
            }
            // When the counter is switched on ("1"), the counter row's present values become its
            // baseline, so the counter that appears with it does not count as an edit. Any other
            // value empties the baseline, which hides counter differences from CheckforEdit and
            // updateData.
            if (param.Key == "ENCNTR")
            {
                if (paramValue == "1")
                {
                    oldIOParams = new Hashtable();
                    GenericObject counter = configCtrl.getCounterRow((Row)currentRow);
                    if (counter != null)
                    {
                        foreach (Parameter tparam in counter.Parameters.Values)
                        {
                            Parameter newParam = new Parameter(tparam);
                            oldIOParams.Add(newParam.Key, newParam);
                        }
                    }
                }
                else
                {
                    oldIOParams.Clear();
                }
            }

            List<ParamDependency> modifiedInterdepParams = new List<ParamDependency>();
            // Interdependency updates run only for elements the controller knows, after the value
            // itself has been handled.
            if (configCtrl.GetObject(elementKey) != null)
            {
                configCtrl.ModifyInterdependencyParameters(elementKey, param, out modifiedInterdepParams, UpdateType.MODIFY);
            }
        }

        /// <summary>
        /// Commits the current logic-grid cell. It uses the same validation and integer
        /// normalisation as the general grid but always writes to currentRow with
        /// UpdateType.INSERT. It then shows param.CellValue whether the row accepted the value or
        /// not, and cancels the edit on rejection.
        /// </summary>
        private void ModifyLogicParameter()
        {
            Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;

            string paramValue = param.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));

            if (!dgvParamFns.ValidateParam(currentRow.Elementkey, param, paramValue))
            {
                dgvLogicParams.CancelEdit();
                return;
            }
            if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                paramValue = Convert.ToString(Convert.ToInt64(paramValue));
                dgvLogicParams.EndEdit();
                dgvLogicParams.CurrentCell.Value = paramValue;
            }
            // For range-checked floats the string is kept unchanged; only the edit is ended and
            // the value written back to the cell.
            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                paramValue = Convert.ToString(paramValue);
                dgvLogicParams.EndEdit();
                dgvLogicParams.CurrentCell.Value = paramValue;
            }
            List<Parameter> modifiedParams = new List<Parameter>();

            if (currentRow.ModifyParameter(param, paramValue, out modifiedParams, UpdateType.INSERT))
            {
                // On success the cell shows the parameter's display value, and the cells of
                // dependent logic parameters are refreshed from modifiedParams.
                dgvLogicParams.CurrentCell.Value = param.CellValue;
                dgvParamFns.ModifyDependencyParameters(dgvLogicParams, modifiedParams);
            }
            else
            {
                dgvLogicParams.CurrentCell.Value = param.CellValue;
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Commits the current counter-grid cell in the same way as ModifyLogicParameter, but
        /// against the counter row. The counter grid has rows only when getCounterRow found a
        /// counter, so profileRow is non-null whenever an edit reaches here.
        /// </summary>
        private void ModifyCounterParameter()
        {
            Parameter param = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;

            Row profileRow = (Row)configCtrl.getCounterRow((Row)currentRow);
            string paramValue = param.GetXmlValue(Convert.ToString(dgvCounterParams.CurrentCell.EditedFormattedValue));

            if (!dgvParamFns.ValidateParam(profileRow.Elementkey, param, paramValue))
            {
                dgvCounterParams.CancelEdit();
                return;
            }
            if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                paramValue = Convert.ToString(Convert.ToInt64(paramValue));
                dgvCounterParams.EndEdit();
                dgvCounterParams.CurrentCell.Value = paramValue;
            }
            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                paramValue = Convert.ToString(paramValue);
                dgvCounterParams.EndEdit();
                dgvCounterParams.CurrentCell.Value = paramValue;
            }
            List<Parameter> modifiedParams = new List<Parameter>();

            if (profileRow.ModifyParameter(param, paramValue, out modifiedParams, UpdateType.INSERT))
            {
                dgvCounterParams.CurrentCell.Value = param.CellValue;
                dgvParamFns.ModifyDependencyParameters(dgvCounterParams, modifiedParams);
            }
            else
            {
                dgvCounterParams.CurrentCell.Value = param.CellValue;
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Refuses a double type on the last point of the card and resets OT there to the single
        /// type. Example: maxLimit 16 and point 16 set to "Double Indication" shows a message and
        /// sets "Single Indication". Otherwise the next point's OT is read from Module, and a
        /// double type there returns false.
        /// </summary>
        private bool isValidOT(string value)
        {
            bool isValid = true;
            Parameter pnoparam= ((Parameter)currentRow.Parameters["PNO"]);
            Int32 pno = Convert.ToInt32(pnoparam.XmlInnerText);
            if (pno == maxLimit)
            {
                if (value == "Double Indication")
                {
                    MessageBox.Show(Resource.thepointcannotbeconfiguredasdoubleindicationasthereisnonextpoint, Resource.error);
                    modifyOTParameter("Single Indication");
                    return false;
                }
                else if (value == "Double Command")
                {
                    MessageBox.Show(Resource.thepointcannotbeconfiguredasdoublecommandasthereisnonextpoint, Resource.error);
                    modifyOTParameter("Single Command");
                    return false;
                }
            }
            // From here pno is the next point's number. Module must be non-null, because its
            // ChildList is scanned.
            pno++;
            foreach (GenericObject row in Module.ChildList)
            {
                if (row.Parameters.ContainsKey("PNO"))
                {
                    if (((Parameter)row.Parameters["PNO"]).XmlInnerText == pno.ToString())
                    {
                        // Each row on the card that carries PNO must also carry OT, because the
                        // matching row's OT is read without a key check.
                        if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Command")
                        {
                            MessageBox.Show(Resource.thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand, Resource.error);
                            return false;
                        }
                        else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indication")
                        {
                            MessageBox.Show(Resource.thepointcannotbeconfiguredasdoublecommandasthenextpointisalreadyconfiguredasdoublecommand, Resource.error);
                            return false;
                        }
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Writes the given OT text straight into currentRow with UpdateType.MODIFY; the grid cell
        /// is not refreshed here.
        /// </summary>
        private void modifyOTParameter(string rtuconst)
        {
           
            List<Parameter> modParams = new List<Parameter>();
           Parameter param = (Parameter)currentRow.Parameters["OT"];
          currentRow.ModifyParameter(param, rtuconst, out modParams, UpdateType.MODIFY);
        }

        /// <summary>
        /// This event handler will trigger whenever Next Button on the form will be pressed, leads to save/update the current data and open's modification window for NEXT POINT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The same checks as OK run first: the DO feedback address, unique logic names and
            // every editable logic value. Any failure leaves the dialog on the current point.
            if (this.Text.Contains("DO"))
            {
                if (!isValidFBAddr())
                {
                    MessageBox.Show(Resource.pleaseconfigurefeedbackaddress, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (dgvLogicParams != null)
            {
                foreach (DataGridViewRow row in dgvLogicParams.Rows)
                {
                    Parameter param = (Parameter)row.Tag;
                    string value = param.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));
                    if (param.Key == "NAME")
                    {
                        bool isValid = validateLogicName(value);
                        if (!isValid)
                        {
                            return;
                        }
                    }
                    if (!row.Cells["colParamValue"].ReadOnly)
                    {
                        if (!dgvParamFns.ValidateParam(elementKey, param, value))
                        {
                            return;
                        }
                    }
                }
            }
            // Short-circuit order: the save prompt appears only when CheckforEdit finds a change,
            // and choosing Cancel in it keeps the current point.
            if ((!CheckforEdit() || saveData()))
            {
                int pno = Convert.ToInt32(((Parameter)currentRow.Parameters["PNO"]).XmlInnerText);
                // Example: on an AI card (maxLimit 8), point 7 moves to 8, and then Next is
                // disabled below.
                if (pno < maxLimit)
                {
                    pno++;
                    // Every number from 1 to maxLimit needs a row on the card, because a null
                    // result here fails on the next PNO read.
                    currentRow = getRow(pno, cardText);
                    if (this.Text.Contains("DO"))
                    {
                        ((DORow)currentRow).isClosing = false;
                        ((DORow)currentRow).updateParameters(FRTU.getDiPoints());
                    }
                    pointNo = Convert.ToInt32(((Parameter)currentRow.Parameters["PNO"]).XmlInnerText);

                    // Highlights the new point's row in the parent FRTU grid.
                    FRTU.highlightSelectedRow(pno);
                    // From here the title uses only the first two caption characters, for example
                    // "DI-IO Channel-9". It still contains "DO" for DO cards, and the later DO
                    // checks rely on that.
                    this.Text = cardText.Substring(0, 2) + "-IO Channel-" + pointNo.ToString();

                    // The baselines are rebuilt for the new row before the grids are redrawn, so
                    // its existing values are not read as edits.
                    oldParameters = new Hashtable();
                    foreach (Parameter param in currentRow.Parameters.Values)
                    {
                        Parameter newParam = new Parameter(param);
                        oldParameters.Add(newParam.Key, newParam);
                    }

                    GenericObject counter = configCtrl.getCounterRow((Row)currentRow);
                    oldIOParams = new Hashtable();
                    if (counter != null)
                    {
                        foreach (Parameter param in counter.Parameters.Values)
                        {
                            Parameter newParam = new Parameter(param);
                            oldIOParams.Add(newParam.Key, newParam);
                        }
                    }

                    elementKey = currentRow.Elementkey;
                    parameters = currentRow.Parameters;
                    configCtrl = ConfigurationController.Instance();
                    DisplayTabParams(true);
                    // Each clause reduces to pno >= maxLimit for one of the three card captions.
                    if (cardText.Contains("DO Module") && pno >= maxLimit || cardText.Contains("DI Module") && pno >= maxLimit || cardText.Contains("AI Module") && pno >= maxLimit)
                    {
                        btnNext.Enabled = false;
                    }
                    else
                    {
                        btnNext.Enabled = true;
                    }
                    btnPrev.Enabled = true;
                    // Returns to the general tab. The counter grid is filled only when tab index 2
                    // is selected, so it is rebuilt on the next visit.
                    tabControl.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// This event handler will trigger whenever Prev Button on the form will be pressed, leads to save/update the current data and open's modification window for Prev POINT.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Mirrors btnNext_Click with the same validation before moving to the lower point
            // number.
            if (this.Text.Contains("DO"))
            {
                if (!isValidFBAddr())
                {
                    MessageBox.Show(Resource.pleaseconfigurefeedbackaddress, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (dgvLogicParams != null)
            {
                foreach (DataGridViewRow row in dgvLogicParams.Rows)
                {
                    Parameter param = (Parameter)row.Tag;
                    string value = param.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));
                    if (param.Key == "NAME")
                    {
                        bool isValid = validateLogicName(value);
                        if (!isValid)
                        {
                            return;
                        }
                    }
                    if (!row.Cells["colParamValue"].ReadOnly)
                    {
                        if (!dgvParamFns.ValidateParam(elementKey, param, value))
                        {
                            return;
                        }
                    }
                }
            }
            if ((!CheckforEdit() || saveData()))
            {
                int pno = Convert.ToInt32(((Parameter)currentRow.Parameters["PNO"]).XmlInnerText);
                // Example: point 2 moves to point 1, and then Prev is disabled below.
                if (pno > 1)
                {
                    pno--;
                    currentRow = getRow(pno, cardText);
                    if (this.Text.Contains("DO"))
                    {
                        ((DORow)currentRow).isClosing = false;
                        ((DORow)currentRow).updateParameters(FRTU.getDiPoints());
                    }
                    pointNo = Convert.ToInt32(((Parameter)currentRow.Parameters["PNO"]).XmlInnerText);

                    FRTU.highlightSelectedRow(pno);
                    // The title is shortened to the two-character prefix, as in btnNext_Click.
                    this.Text = cardText.Substring(0, 2) + "-IO Channel-" + pointNo.ToString();

                    elementKey = currentRow.Elementkey;
                    parameters = currentRow.Parameters;

                    oldParameters = new Hashtable();
                    foreach (Parameter param in currentRow.Parameters.Values)
                    {
                        Parameter newParam = new Parameter(param);
                        oldParameters.Add(newParam.Key, newParam);
                    }
                    configCtrl = ConfigurationController.Instance();
                    GenericObject counter = configCtrl.getCounterRow((Row)currentRow);
                    oldIOParams = new Hashtable();
                    if (counter != null)
                    {
                        foreach (Parameter param in counter.Parameters.Values)
                        {
                            Parameter newParam = new Parameter(param);
                            oldIOParams.Add(newParam.Key, newParam);
                        }
                    }

                    DisplayTabParams(true);
                    if (pno == 1)
                    {
                        btnPrev.Enabled = false;
                    }
                    else
                    {
                        btnPrev.Enabled = true;
                    }
                    btnNext.Enabled = true;
                    tabControl.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// This event handler will trigger whenever Save Button on the form will be pressed, leads to save/update the current data and retain the user on current modification window, where he can continue modifications.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs the same validation as Next and Prev, then saves at once with no prompt and
            // stays on this point.
            if (this.Text.Contains("DO"))
            {
                if (!isValidFBAddr())
                {
                    MessageBox.Show(Resource.pleaseconfigurefeedbackaddress, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (dgvLogicParams != null)
            {
                foreach (DataGridViewRow row in dgvLogicParams.Rows)
                {
                    Parameter param = (Parameter)row.Tag;
                    string value = param.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));
                    if (param.Key == "NAME")
                    {
                        bool isValid = validateLogicName(value);
                        if (!isValid)
                        {
                            return;
                        }
                    }

                    if (!row.Cells["colParamValue"].ReadOnly)
                    {
                        if (!dgvParamFns.ValidateParam(elementKey, param, value))
                        {
                            return;
                        }
                    }
                }
            }

            if (currentRow.Parameters.Contains("LOGICEN"))
            {
                // With logic enabled and no logic engine master on the device, AddVariableChilds
                // runs on the row's great-grandparent key before saving.
                if (!(configCtrl.GetDeviceController(KeyGenerator.GetDeviceID(currentRow.Elementkey)).isLogicEngineMasterExists()))
                {
                    if (((Parameter)currentRow.Parameters["LOGICEN"]).XmlInnerText == "1")
                    {
                        configCtrl.AddVariableChilds(currentRow.Parent.Parent.Parent.Elementkey);
                    }
                }
            }
            // Saving also resets the baselines, so closing right afterwards finds no edits and
            // asks nothing.
            updateData(1);
            tabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// This event handler will trigger whenever Cancel Button on the form will be pressed, leads user to do modification.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // FormClosing makes the checks: it disposes only when there are no edits or the prompt
            // ends in Yes or No; Cancel or a failed check leaves the dialog open. Under Mono a
            // modal dialog disposed outright leaves the main window disabled.
            Close();
        }

        /// <summary>
        /// This event handler will triggers when user tries to close window whether through Cancel Button or 'X' button.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fclsPopUp_FormClosing(object sender, FormClosingEventArgs e)
        {
            formClosing = true;

            // The Close button and the title bar close both arrive here. A validation failure
            // inside saveData also returns false, which cancels the close so the value can be
            // corrected.
            if (CheckforEdit())
            {
                if (saveData())
                {
                    Dispose();
                }
                else
                    e.Cancel = true;
            }
            else
            {
                Dispose();
            }
        }

        /// <summary>
        /// This event handler will triggers when user enters invalid data in to any cell of dgv.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Marks the error handled and blanks the cell, so a value the column cannot format
            // never reaches the grid's own error handling.
            e.Cancel = true;
            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        

        /// <summary>
        /// This function will trigger when the current cell loses focus. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Handles only text-like editors. ModifyParameter(false) validates and normalises
            // without writing the model, then the cell is reset to the parameter's display value.
            // The model write for these editors happens in CellValueChanged.
            try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.TEXTBOX
                        || param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB
                      || param.DisplayControl == GridViewControlType.IPADDRESS
                      || param.DisplayControl == GridViewControlType.FLOATTEXTBOX
                      || param.DisplayControl == GridViewControlType.PHONENUMBER
                      || param.DisplayControl == GridViewControlType.MACADDR
                       || param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        ModifyParameter(false);
                        if (param.HeaderText == "Device Name")
                        {
                            // The display value of the "Device Name" parameter is kept in
                            // oldFileName.
                            oldFileName = param.CellValue;
                        }
                        dgvParameters.CurrentCell.Value = param.CellValue;
                    }
                }
            }
            catch (Exception exp)
            {
                // Exceptions, such as Int64 conversion of non-integer text, are shown and the edit
                // is cancelled.
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// This function will trigger when the CellEditing is going to be done,we do no modification w.r.t DG.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Opening any editor marks the whole configuration as unsaved.
                ApplicationData.IsConfigSaved = false;
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                cellEdit.Watch(e.Control);
                // The handler is removed before it is added, so an editing control that the grid
                // reuses never carries the handler twice.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This function will trigger when the Combo is being edited,we will modify the DataGridViewRow.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Applies a combo box choice as soon as it is committed instead of waiting for
            // RowLeave.
            try
            {
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                string prevvalue = param.CellValue;
                string xmlvalue = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));
                if (param.Key == "ENFB")
                {

                    // Turning feedback on needs at least one DI point on the FRTU. With none, a
                    // message is shown and the choice is cancelled before it reaches the model.
                    if (Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue) == "True")
                    {

                        if (FRTU.getDiPoints().Count == 0)
                        {
                            if (param.Key == "ENFB")
                            {
                                MessageBox.Show(Resource.nodimoduleavailabletosetasfeedbackpoint);
                            }
                            dgvParameters.CancelEdit();
                            return;
                        }
                    }
                }

                ModifyParameter(true);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only edits recorded by the tracker are acted on.
                if (cellEdit.IsDirty(dgvParameters))
                {
                    // The tracker is marked applied before the write-back below, which sets the
                    // cell value and raises CellValueChanged again.
                    cellEdit.Applied();

                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;

                    string prevvalue = param.CellValue;

                    if (param.DisplayControl == GridViewControlType.TEXTBOX
                        || param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB
                      || param.DisplayControl == GridViewControlType.IPADDRESS
                      || param.DisplayControl == GridViewControlType.FLOATTEXTBOX
                      || param.DisplayControl == GridViewControlType.PHONENUMBER
                       || param.DisplayControl == GridViewControlType.MACADDR
                       || param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        // Text-like editors are written to the model here, and the cell then shows
                        // the value the model accepted.
                        ModifyParameter(true);
                        dgvParameters.CurrentCell.Value = param.CellValue;
                    }

                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Acts on value-column clicks (index 1) of enabled rows while the configuration is
        /// editable. Only LOGICNAME parameters open the logic-name dialog.
        /// </summary>
        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex == 1)
                    {
                        Parameter param = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;
                        if (!param.IsCellEnabled)
                            return;
                       
                            if (ApplicationData.isConfEditable == true)
                            {
                                if (param.DisplayControl == GridViewControlType.LOGICNAME)
                                {
                                    Int32 count = 0;

                                    GenericObject devicegrp = currentRow.Parent;

                                    // The row's fourth ancestor is cast to Converter;
                                    // validateLogicName reads the same ancestor through
                                    // currentRow.Parent.Parent.Parent.Parent.
                                    fclsConfigLogicNames names = new fclsConfigLogicNames(currentRow, (Converter)devicegrp.Parent.Parent.Parent, param.XmlInnerText, count);
                                    if (names.ShowDialog() == DialogResult.OK)
                                    {
                                        List<Parameter> modifiedParams = new List<Parameter>();
                                        // A row with an element key goes through the controller,
                                        // and any other row updates itself.
                                        if (currentRow.Elementkey != null)
                                        {
                                            ConfigurationController.Instance().ModifyParameter(currentRow.Elementkey, param, names.name, out modifiedParams, UpdateType.MODIFY);
                                        }
                                        else
                                        {
                                            currentRow.ModifyParameter(param, names.name, out modifiedParams, UpdateType.MODIFY);
                                        }
                                        dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                        // In the CPU-grid variant the chosen name is also shown in
                                        // the originating grid's row.
                                        if (dgvCPU != null)
                                        {
                                            dgvCardFns.changeCellValue(dgvCPU, cpuRowIndex, param);
                                        }
                                    }
                                }
                            
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Combo box edits still pending when the row is left are committed here. The PORT and
        /// InactivityTimer keys are skipped.
        /// </summary>
        private void dgvParameters_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        if (param.Key != "PORT" && param.Key != "InactivityTimer")
                            ModifyParameter(true);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Acts only on the logic grid's last row, and only for a non-combo cell whose edit is no
        /// longer dirty.
        /// </summary>
        private void dgvLogicParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvLogicParams.CurrentCell.RowIndex == dgvLogicParams.RowCount - 1)
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;

                    if (param.DisplayControl != GridViewControlType.COMBOBOX
                     && !dgvLogicParams.IsCurrentCellDirty)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Commits a pending non-combo logic edit when its cell is left, then marks the tracker
        /// applied.
        /// </summary>
        private void dgvLogicParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (logicEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;

                    if (param.DisplayControl != GridViewControlType.COMBOBOX)
                    {
                        ModifyLogicParameter();
                        logicEdit.Applied();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Logic-grid counterpart of the general grid's editor hook, using its own tracker and
        /// combo handler.
        /// </summary>
        private void dgvLogicParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                logicEdit.Watch(e.Control);
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvLogicComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvLogicComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Applies a logic combo box choice as soon as it is committed.
        /// </summary>
        private void dgvLogicComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                string prevvalue = param.CellValue;
                string xmlvalue = param.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));

                ModifyLogicParameter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Commits a pending combo box logic edit when the row is left, if the cell is enabled.
        /// </summary>
        private void dgvLogicParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (logicEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Blanks a logic cell whose value the column cannot format and marks the error handled.
        /// </summary>
        private void dgvLogicParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }


        /// <summary>
        /// Commits a pending non-combo counter edit when its cell is left, then marks the tracker
        /// applied.
        /// </summary>
        private void dgvCounterParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (counterEdit.IsDirty(dgvCounterParams))
                {
                    Parameter param = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;

                    if (param.DisplayControl != GridViewControlType.COMBOBOX)
                    {
                        ModifyCounterParameter();
                        counterEdit.Applied();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Commits a pending combo box counter edit when the row is left, if the cell is enabled.
        /// </summary>
        private void dgvCounterParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (counterEdit.IsDirty(dgvCounterParams))
                {
                    Parameter param = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        ModifyCounterParameter();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Acts only on the counter grid's last row, and only for a non-combo cell whose edit is no
        /// longer dirty.
        /// </summary>
        private void dgvCounterParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvCounterParams.CurrentCell.RowIndex == dgvCounterParams.RowCount - 1)
                {
                    Parameter param = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;

                    if (param.DisplayControl != GridViewControlType.COMBOBOX
                     && !dgvCounterParams.IsCurrentCellDirty)
                    {
                        ModifyCounterParameter();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Counter-grid counterpart of the editor hook, with its own tracker and combo handler.
        /// </summary>
        private void dgvCounterParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                counterEdit.Watch(e.Control);
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvCounterComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvCounterComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Blanks a counter cell whose value the column cannot format and marks the error handled.
        /// </summary>
        private void dgvCounterParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvCounterParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Rebuilds the counter grid each time the counter tab (index 2) is selected. It keeps only
        /// the counter row's parameters whose keys are counter profile columns, and with no counter
        /// row it shows an empty table.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex == 2)
            {
                Hashtable counterParams = new Hashtable();
                Row counterRow = (Row)configCtrl.getCounterRow((Row)currentRow);
                if (counterRow != null)
                {
                    foreach (Parameter param in counterRow.Parameters.Values)
                    {
                        if (Constants.getCounterProfileColumnNames().ContainsKey(param.Key))
                            counterParams.Add(param.Key, param);
                    }
                    dgvParamFns.DisplayParameters(dgvCounterParams, counterParams);
                }
                else
                {
                    dgvParamFns.DisplayParameters(dgvCounterParams, counterParams);
                }
            }
        }

        /// <summary>
        /// Applies a counter combo box choice as soon as it is committed.
        /// </summary>
        private void dgvCounterComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Parameter param = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
                string prevvalue = param.CellValue;
                string xmlvalue = param.GetXmlValue(Convert.ToString(dgvCounterParams.CurrentCell.EditedFormattedValue));

                ModifyCounterParameter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// A right click offers a Help menu chosen by the exact card caption. Other captions get
        /// HelpMapIds.NULL, and then no menu appears.
        /// </summary>
        private void dgvParameters_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = dgvParameters.HitTest(e.X, e.Y);

                if (e.Button == MouseButtons.Right)
                {
                    HelpMapIds helpMapId = HelpMapIds.NULL;
                    switch (cardText)
                    {
                        case "DI Module":

                            helpMapId = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("FRTU_IO"), ElementType.FRTUDIPointParameters);
                            break;
                        case "DO Module":

                            helpMapId = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("FRTU_IO"), ElementType.FRTUDOPointParameters);
                            break;
                        case "AI Module":

                            helpMapId = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("FRTU_IO"), ElementType.FRTUAIPointParameters);
                            break;
                        default:
                            break;
                    }
                    if (helpMapId != HelpMapIds.NULL)
                    {
                        ContextMenu contextMenu = new ContextMenu();
                        MenuItem helpMenuItem = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        // The help id travels in the menu item's Tag and is read back in
                        // helpMenuItem_OnClick.
                        helpMenuItem.Tag = helpMapId;
                        contextMenu.MenuItems.Add(helpMenuItem);
                        contextMenu.Show(dgvParameters, e.Location);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens help for the HelpMapIds stored in the clicked item's Tag; an item with a null Tag
        /// does nothing.
        /// </summary>
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;
                if (item.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)item.Tag);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The counter grid always asks for the FRTU counter settings help page.
        /// </summary>
        private void dgvCounterParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = dgvCounterParams.HitTest(e.X, e.Y);

                if (e.Button == MouseButtons.Right)
                {
                    HelpMapIds helpMapId = HelpMapIds.NULL;
                    helpMapId = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("FRTU_IO"), ElementType.FRTUCounterSettings);
                    if (helpMapId != HelpMapIds.NULL)
                    {
                        ContextMenu contextMenu = new ContextMenu();
                        MenuItem helpMenuItem = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        helpMenuItem.Tag = helpMapId;
                        contextMenu.MenuItems.Add(helpMenuItem);
                        contextMenu.Show(dgvCounterParams, e.Location);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Help is offered only on the name column (index 0) of a real row. It uses the logic
        /// engine master protocol and the row's element type.
        /// </summary>
        private void dgvLogicParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = dgvLogicParams.HitTest(e.X, e.Y);

                if (e.Button == MouseButtons.Right)
                {
                    if (hitTestInfo.RowIndex > -1 && hitTestInfo.ColumnIndex == 0)
                    {
                        HelpMapIds helpMapId = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("LogicEngineMaster"), currentRow.ElementType);
                        if (helpMapId != HelpMapIds.NULL)
                        {
                            ContextMenu contextMenu = new ContextMenu();
                            MenuItem helpMenuItem = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                            helpMenuItem.Tag = helpMapId;
                            contextMenu.MenuItems.Add(helpMenuItem);
                            contextMenu.Show(dgvLogicParams, e.Location);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Splits the value on ':' and checks each part against the logic variable names the
        /// converter reports for this row. Example: "A:B" fails when the list already holds "B".
        /// Null or empty text passes, and with currentRow null the list stays empty, so every name
        /// passes.
        /// </summary>
        private bool validateLogicName(string xmlValue)
        {
            if (!String.IsNullOrEmpty(xmlValue))
            {
                List<string> nameList = new List<string>();
                ConfigurationController configCtrl;
                Converter cvtr;

                if (currentRow != null)
                {
                    configCtrl = ConfigurationController.Instance();
                    cvtr = (Converter)this.currentRow.Parent.Parent.Parent.Parent;
                    cvtr.getLogicVariableNameList(currentRow, ref nameList);
                }

                string[] namesList = xmlValue.Split(':');
                foreach (string value in namesList)
                {
                    foreach (string name in nameList)
                    {
                        if (value == name)
                        {
                            // The first duplicate stops the check with a message naming that part.
                            MessageBox.Show(Resource.thename + " '" + value + Resource.hasalreadybeenconfiguredinthedevicepleasereconfigurethename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Logic-grid counterpart of dgvParameters_CellClick, without copying the name to the CPU
        /// grid.
        /// </summary>
        private void dgvLogicParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex == 1)
                    {
                        Parameter param = (Parameter)dgvLogicParams.Rows[e.RowIndex].Tag;
                        if (!param.IsCellEnabled)
                            return;
                        if (ApplicationData.isConfEditable == true)
                        {
                            if (param.DisplayControl == GridViewControlType.LOGICNAME)
                            {
                                Int32 count = 0;

                                GenericObject devicegrp = currentRow.Parent;

                                fclsConfigLogicNames names = new fclsConfigLogicNames(currentRow, (Converter)devicegrp.Parent.Parent.Parent, param.XmlInnerText, count);
                                if (names.ShowDialog() == DialogResult.OK)
                                {
                                    List<Parameter> modifiedParams = new List<Parameter>();
                                    if (currentRow.Elementkey != null)
                                    {
                                        ConfigurationController.Instance().ModifyParameter(currentRow.Elementkey, param, names.name, out modifiedParams, UpdateType.MODIFY);
                                    }
                                    else
                                    {
                                        currentRow.ModifyParameter(param, names.name, out modifiedParams, UpdateType.MODIFY);
                                    }
                                    dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Releases designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tabs are added in the order general, logic, counter, which fixes
        /// the indices used by RemoveAt(2) and SelectedIndex == 2. All three grids use EditOnEnter
        /// and route their events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsFRTUPopUp));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.dgvParameters = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.tabLogic = new System.Windows.Forms.TabPage();
            this.dgvLogicParams = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.tabCounter = new System.Windows.Forms.TabPage();
            this.dgvCounterParams = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.grpBoxBtns = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBoxNavi = new System.Windows.Forms.GroupBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.tabLogic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicParams)).BeginInit();
            this.tabCounter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCounterParams)).BeginInit();
            this.grpBoxBtns.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpBoxNavi.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.grpBoxBtns);
            this.splitContainer1.Panel2.Font = null;
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabLogic);
            this.tabControl.Controls.Add(this.tabCounter);
            this.tabControl.Font = null;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.AccessibleDescription = null;
            this.tabGeneral.AccessibleName = null;
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.BackgroundImage = null;
            this.tabGeneral.Controls.Add(this.dgvParameters);
            this.tabGeneral.Font = null;
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // dgvParameters
            // 
            this.dgvParameters.AccessibleDescription = null;
            this.dgvParameters.AccessibleName = null;
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvParameters, "dgvParameters");
            this.dgvParameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParameters.BackgroundImage = null;
            this.dgvParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParameters.ColumnHeadersVisible = false;
            this.dgvParameters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvParameters.Font = null;
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvParameters.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParameters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvParameters_MouseDown);
            this.dgvParameters.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellLeave);
            this.dgvParameters.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_RowLeave);
            this.dgvParameters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellClick);
            this.dgvParameters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvParameters_EditingControlShowing);
            this.dgvParameters.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvParameters_DataError);
            // 
            // tabLogic
            // 
            this.tabLogic.AccessibleDescription = null;
            this.tabLogic.AccessibleName = null;
            resources.ApplyResources(this.tabLogic, "tabLogic");
            this.tabLogic.BackgroundImage = null;
            this.tabLogic.Controls.Add(this.dgvLogicParams);
            this.tabLogic.Font = null;
            this.tabLogic.Name = "tabLogic";
            this.tabLogic.UseVisualStyleBackColor = true;
            // 
            // dgvLogicParams
            // 
            this.dgvLogicParams.AccessibleDescription = null;
            this.dgvLogicParams.AccessibleName = null;
            this.dgvLogicParams.AllowUserToAddRows = false;
            this.dgvLogicParams.AllowUserToDeleteRows = false;
            this.dgvLogicParams.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvLogicParams, "dgvLogicParams");
            this.dgvLogicParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLogicParams.BackgroundImage = null;
            this.dgvLogicParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLogicParams.ColumnHeadersVisible = false;
            this.dgvLogicParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvLogicParams.Font = null;
            this.dgvLogicParams.Name = "dgvLogicParams";
            this.dgvLogicParams.RowHeadersVisible = false;
            this.dgvLogicParams.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvLogicParams_MouseDown);
            this.dgvLogicParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellLeave);
            this.dgvLogicParams.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_RowLeave);
            this.dgvLogicParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellEndEdit);
            this.dgvLogicParams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellClick);
            this.dgvLogicParams.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLogicParams_EditingControlShowing);
            this.dgvLogicParams.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLogicParams_DataError);
            // 
            // tabCounter
            // 
            this.tabCounter.AccessibleDescription = null;
            this.tabCounter.AccessibleName = null;
            resources.ApplyResources(this.tabCounter, "tabCounter");
            this.tabCounter.BackgroundImage = null;
            this.tabCounter.Controls.Add(this.dgvCounterParams);
            this.tabCounter.Font = null;
            this.tabCounter.Name = "tabCounter";
            this.tabCounter.UseVisualStyleBackColor = true;
            // 
            // dgvCounterParams
            // 
            this.dgvCounterParams.AccessibleDescription = null;
            this.dgvCounterParams.AccessibleName = null;
            this.dgvCounterParams.AllowUserToAddRows = false;
            this.dgvCounterParams.AllowUserToDeleteRows = false;
            this.dgvCounterParams.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCounterParams, "dgvCounterParams");
            this.dgvCounterParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCounterParams.BackgroundImage = null;
            this.dgvCounterParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCounterParams.ColumnHeadersVisible = false;
            this.dgvCounterParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCounterParams.Font = null;
            this.dgvCounterParams.Name = "dgvCounterParams";
            this.dgvCounterParams.RowHeadersVisible = false;
            this.dgvCounterParams.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvCounterParams_MouseDown);
            this.dgvCounterParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCounterParams_CellLeave);
            this.dgvCounterParams.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCounterParams_RowLeave);
            this.dgvCounterParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCounterParams_CellEndEdit);
            this.dgvCounterParams.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvCounterParams_EditingControlShowing);
            this.dgvCounterParams.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCounterParams_DataError);
            // 
            // grpBoxBtns
            // 
            this.grpBoxBtns.AccessibleDescription = null;
            this.grpBoxBtns.AccessibleName = null;
            resources.ApplyResources(this.grpBoxBtns, "grpBoxBtns");
            this.grpBoxBtns.BackgroundImage = null;
            this.grpBoxBtns.Controls.Add(this.groupBox1);
            this.grpBoxBtns.Controls.Add(this.grpBoxNavi);
            this.grpBoxBtns.Font = null;
            this.grpBoxBtns.Name = "grpBoxBtns";
            this.grpBoxBtns.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpBoxNavi
            // 
            this.grpBoxNavi.AccessibleDescription = null;
            this.grpBoxNavi.AccessibleName = null;
            resources.ApplyResources(this.grpBoxNavi, "grpBoxNavi");
            this.grpBoxNavi.BackgroundImage = null;
            this.grpBoxNavi.Controls.Add(this.btnNext);
            this.grpBoxNavi.Controls.Add(this.btnPrev);
            this.grpBoxNavi.Font = null;
            this.grpBoxNavi.Name = "grpBoxNavi";
            this.grpBoxNavi.TabStop = false;
            // 
            // btnNext
            // 
            this.btnNext.AccessibleDescription = null;
            this.btnNext.AccessibleName = null;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.BackgroundImage = null;
            this.btnNext.Font = null;
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.AccessibleDescription = null;
            this.btnPrev.AccessibleName = null;
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.BackgroundImage = null;
            this.btnPrev.Font = null;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // fclsFRTUPopUp
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsFRTUPopUp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsPopUp_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.tabLogic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicParams)).EndInit();
            this.tabCounter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCounterParams)).EndInit();
            this.grpBoxBtns.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.grpBoxNavi.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
