/*
 * Edits one IO channel of a card shown on the parent MRTU form, in a dialog with a general grid, a
 * logic grid and a counter grid; each grid row carries a Parameter of the current Row, or of its
 * counter row, in its Tag. When a channel is opened, and again after each Prev or Next step,
 * copies of the row's and the counter's parameters are kept in oldParameters and oldIOParams. Grid
 * edits change the live Parameter objects as soon as they are committed, and CheckforEdit finds
 * pending changes by comparing the live XmlInnerText values with those copies. saveData asks the
 * user and then calls updateData, which either passes the changed values through the parent's
 * device controller and takes fresh copies, or writes the copies back. The Close button and the
 * window close go through FormClosing, Escape runs the same check and prompt itself, and OK
 * commits without closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using TextBoxRange = EasyConnect.GlobalData.TextBoxRange;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Row, pointNo, elementKey and the two snapshot tables are replaced by Prev and Next as the
    /// user steps through the card's points, while cardText, Module and MRTU stay fixed for the
    /// life of the dialog.
    /// </summary>
    public class fclsRTUPopUp : Form
    {
        /// <summary>
        /// Element key of the current row. It addresses the row in ConfigurationController and
        /// decides whether RefreshParameters calls are accepted, and it is taken again from Row
        /// after each Prev or Next step.
        /// </summary>
        private string elementKey;
        /// <summary>
        /// Caption of the card passed by the caller, such as "8 DI". Its last two characters start
        /// the window title, and its content picks the getRow branch, the point limit in
        /// getMaxLimit, the DO-only checks and the help topic.
        /// </summary>
        private string cardText;
        /// <summary>
        /// The row being edited. It is declared as GenericObject, but the constructors store a Row,
        /// and getRow replaces it with the sibling row on Prev and Next.
        /// </summary>
        private GenericObject Row;
        /// <summary>
        /// The card object from the first constructor; isValidOT scans its ChildList for the point
        /// after this one. The second constructor sets it to null.
        /// </summary>
        private GenericObject Module;
        /// <summary>
        /// One-based point number read from the row's PNO parameter; it feeds the title, the Prev
        /// and Next button states and the getRow(pointNo - 1) lookup in DisplayTabParams.
        /// </summary>
        private int pointNo;
        /// <summary>
        /// Refers to the same Hashtable instance as Row.Parameters, not a copy, so it reflects the
        /// live values.
        /// </summary>
        private Hashtable parameters = null;
        /// <summary>
        /// Copies of the row's parameters made with the Parameter copy constructor and keyed by
        /// parameter key. They are taken when a point is opened and after each commit, compared by
        /// CheckforEdit and written back by updateData(false).
        /// </summary>
        private Hashtable oldParameters = null;
        private ConfigurationController configCtrl;
        /// <summary>
        /// Parent form that supplies the DI and single indication point lists, the device
        /// controller used by updateData, the DI check for double types and the row highlighting on
        /// Prev and Next.
        /// </summary>
        private fclsMRTU MRTU;
        /// <summary>
        /// Highest point number on the card, from getMaxLimit. Next is disabled once pointNo
        /// reaches it, and isValidOT refuses double types on that last point.
        /// </summary>
        private int maxLimit;
        /// <summary>
        /// Set by dgvParameters_CellLeave to the cell text of a parameter whose header is "Device
        /// Name".
        /// </summary>
        private string oldFileName;
        private Hashtable ioParams = null;
        /// <summary>
        /// Copies of the counter row's parameters, taken the same way as oldParameters. The table
        /// is empty when the point has no counter row or when the counter is switched off through
        /// ENCNTR, and an empty table gives the counter comparisons in CheckforEdit and updateData
        /// no keys to match.
        /// </summary>
        private Hashtable oldIOParams = null;
        private static fclsRTUPopUp instance;
        private System.Windows.Forms.GroupBox grpBoxBtns;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvParameters;
        /// <summary>
        /// Each grid has its own GridCellEdit tracker. Its handlers call Watch when an editing
        /// control is shown, IsDirty before committing a value and Applied once the value has been
        /// handled, and separate trackers keep the dirty state of the three grids apart.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();
        private GridCellEdit logicEdit = new GridCellEdit(), counterEdit = new GridCellEdit();
        private System.Windows.Forms.GroupBox grpBoxNavi;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabLogic;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvLogicParams;
        private System.Windows.Forms.TabPage tabCounter;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvCounterParams;
        /// <summary>
        /// Set to true when FormClosing runs.
        /// </summary>
        private bool formClosing = false;
        /// <summary>
        /// The CPU row grid and row index given by the second constructor. When set, a logic name
        /// chosen in the general grid is also written into that grid's row through
        /// dgvCardFns.changeCellValue.
        /// </summary>
        private DataGridView dgvCPU = null;
        private int cpuRowIndex = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only; Row, MRTU, Module and the snapshot tables stay null, and no
        /// grid is filled.
        /// </summary>
        public fclsRTUPopUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the static instance field; the row argument takes no part in the result.
        /// </summary>
        public static fclsRTUPopUp Instance(EasyConnect.EasyConnectObjects.Protocols.Row row)
        {
            return instance;
        }

        /// <summary>
        /// Opens the dialog on one channel of a card. It reads the point number, builds the title
        /// and the point limit, prepares DO rows, snapshots the row and its counter, applies the
        /// diagnostic read-only rules, fills the grids and enables Prev and Next according to the
        /// point's position.
        /// </summary>
        public fclsRTUPopUp(Row row, fclsMRTU parent, GenericObject cardModule, string text)
        {
            InitializeComponent();
            this.Row = row;
            this.Module = cardModule;
            this.cardText = text;
            // PNO must exist and hold an integer. A missing PNO gives null and a
            // NullReferenceException on member access, and non-numeric text makes Convert.ToInt32
            // throw FormatException.
            this.pointNo = Convert.ToInt32(((Parameter)Row.Parameters["PNO"]).XmlInnerText);
            this.MRTU = parent;
            // Example: cardText "12 DI" and PNO 5 give the title "DI-IO Channel-5". The caption
            // must have at least two characters, or Substring throws ArgumentOutOfRangeException.
            this.Text = cardText.Substring(cardText.Length - 2, 2) + "-IO Channel-" + pointNo;
            maxLimit = getMaxLimit();

            // The DO test reads the new title, so it is true only when the caption's last two
            // characters are "DO"; such a row must be an MRTUDORow or the cast throws. The row
            // gets the parent's current single indication points and DI points before the grids
            // are filled, and isClosing is set to false, the flag updateData(false) sets to true
            // on rollback.
            if (this.Text.Contains("DO"))
            {
                ((MRTUDORow)Row).isClosing = false;
                ((MRTUDORow)Row).updateParameters(this.MRTU.getSingleIndicationPoints(), MRTU.getDiPoints());
            }

            configCtrl = ConfigurationController.Instance();
            // The counter row linked to this row, or null when there is none; its parameters form
            // the second snapshot.
            GenericObject counter = configCtrl.getCounterRow(row);
            oldIOParams = new Hashtable();
            Parameter parameter;
            Parameter deepParam;
            if (counter != null)
            {
                foreach (EasyConnect.EasyConnectObjects.Parameter counterParam in counter.Parameters.Values)
                {
                    parameter = (EasyConnect.EasyConnectObjects.Parameter)counterParam;
                    deepParam = new Parameter(parameter);

                    this.oldIOParams.Add(deepParam.Key, deepParam);
                }
            }

            // The row snapshot is taken before modifyDiagpoint and DisplayTabParams run, so it
            // holds the values as they stood when the dialog was opened.
            oldParameters = new Hashtable();
            foreach (Parameter modRow in row.Parameters.Values)
            {
                parameter = (EasyConnect.EasyConnectObjects.Parameter)modRow;
                deepParam = new Parameter(parameter);
                this.oldParameters.Add(deepParam.Key, deepParam);
            }
            elementKey = this.Row.Elementkey;
            parameters = this.Row.Parameters;

            // modifyDiagpoint runs before the grids are filled, so the IsCellEnabled flags it sets
            // are already on the parameters when DisplayTabParams passes them to the grids.
            modifyDiagpoint(row);

            DisplayTabParams(true);
            // Both buttons start disabled and are then enabled by position. Example: on an 8 DI
            // card, PNO 1 enables only Next, PNO 8 enables only Prev, and PNO 4 enables both.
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

            // Analog input points lose the third tab page. InitializeComponent adds the tabs in
            // the order General, Logic, Counter, so index 2 is the counter tab.
            if (row.BasicType == EasyConnect.GlobalData.BasicTypes.ANALOG_INPUT)
                tabControl1.TabPages.RemoveAt(2);
        }

        /// <summary>
        /// Opens the dialog for a row picked in a CPU row grid rather than on a card. No card
        /// module is set, and the grid and row index are kept so that logic name changes can be
        /// mirrored back. Only NAME is left editable, Prev and Next stay disabled, and the counter
        /// tab is removed.
        /// </summary>
        public fclsRTUPopUp(Row row, fclsMRTU parent, string text, DataGridView dgvRowConf, int rowIndex)
        {
            InitializeComponent();
            this.Row = row;
            this.Module = null;
            this.cardText = text;
            this.pointNo = Convert.ToInt32(((Parameter)Row.Parameters["PNO"]).XmlInnerText);
            this.MRTU = parent;
            this.dgvCPU = dgvRowConf;
            this.cpuRowIndex = rowIndex;
            this.Text = cardText.Substring(cardText.Length - 2, 2) + "-IO Channel-" + pointNo;
            maxLimit = getMaxLimit();

            if (this.Text.Contains("DO"))
            {
                ((MRTUDORow)Row).isClosing = false;
                ((MRTUDORow)Row).updateParameters(this.MRTU.getSingleIndicationPoints(), MRTU.getDiPoints());
            }

            configCtrl = ConfigurationController.Instance();
            GenericObject counter = configCtrl.getCounterRow(row);
            oldIOParams = new Hashtable();
            Parameter parameter;
            Parameter deepParam;
            if (counter != null)
            {
                foreach (EasyConnect.EasyConnectObjects.Parameter counterParam in counter.Parameters.Values)
                {
                    parameter = (EasyConnect.EasyConnectObjects.Parameter)counterParam;
                    deepParam = new Parameter(parameter);

                    this.oldIOParams.Add(deepParam.Key, deepParam);
                }
            }

            oldParameters = new Hashtable();
            foreach (Parameter modRow in row.Parameters.Values)
            {
                parameter = (EasyConnect.EasyConnectObjects.Parameter)modRow;
                deepParam = new Parameter(parameter);
                this.oldParameters.Add(deepParam.Key, deepParam);
            }
            elementKey = this.Row.Elementkey;
            parameters = this.Row.Parameters;

            // Every parameter except NAME is made read-only. modifyDiagpoint below can enable
            // LOGICEN again for diagnostic rows of the digital and analog basic types.
            foreach (object obj in this.Row.Parameters.Values)
            {
                Parameter param = (EasyConnect.EasyConnectObjects.Parameter)obj;
                if (param.Key == "NAME")
                {
                    param.IsCellEnabled = true;
                }
                else
                {
                    param.IsCellEnabled = false;
                }
            }

            modifyDiagpoint(row);
            DisplayTabParams(true);
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            // The counter tab is removed for every row opened this way, whatever the row's type.
            tabControl1.TabPages.RemoveAt(2);
        }

        /// <summary>
        /// To Display Parameters in tabs
        /// </summary>
        /// <param name="isModify"></param>
        private void DisplayTabParams(bool isModify)
        {
            // Parameters whose key is a logic profile column go to the logic grid, and all others
            // go to the general grid. The counter grid is filled separately when its tab is
            // selected.
            Hashtable generalParams = new Hashtable();
            Hashtable logicParams = new Hashtable();
            Hashtable counterParams = new Hashtable();

            foreach (Parameter param in Row.Parameters.Values)
            {
                if (Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                {
                    logicParams.Add(param.Key, param);
                }
                else
                {
                    generalParams.Add(param.Key, param);
                }
                // With isModify true, NAME is made editable each time the grids are shown; the
                // check below can still lock it.
                if (param.Key == "NAME" && isModify != false)
                {
                    param.IsCellEnabled = true;
                }
            }

            // The point just before this one is looked up. If its OT is "Double Indication" or
            // "Double Command", it takes this point as well, so this point's NAME is locked.
            // Example: on an 8 DI card with point 3 set to Double Indication, opening point 4
            // shows NAME as read-only. For point 1, getRow asks for PNO 0, and the check is
            // skipped when no row carries that number.
            GenericObject obj = getRow(pointNo - 1, cardText);
            if (obj != null)
            {
                Parameter param = (Parameter)obj.Parameters["OT"];
                // OT is compared by its displayed CellValue, not its stored text.
                if (param != null && (param.CellValue == "Double Indication" || param.CellValue == "Double Command"))
                {
                    ((Parameter)Row.Parameters["NAME"]).IsCellEnabled = false;
                }
            }
            // The general grid is filled from the split table by dgvParamFns.DisplayParameters.
            dgvParamFns.DisplayParameters(dgvParameters, generalParams);

            // The logic grid's starting row offset is 0 when modifying and the general grid's row
            // count otherwise. Every call in this form passes true, so the offset is 0.
            int i = 0;
            if (!isModify)
                i = dgvParameters.RowCount;
            dgvParamFns.DisplayParametersforLogic(dgvLogicParams, logicParams, i, isModify);
        }

        /// <summary>
        /// Modifies a Logic Parameter(which has to be saved at the point of being edited)
        /// </summary>
        private void ModifyLogicParameter()
        {
            // Get the current parameter
            Parameter parameter = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
            // EditedFormattedValue is the text still in the editing control. GetXmlValue turns it
            // into the stored form before it is validated against the current row.
            string xmlValue = parameter.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));
            // A value that fails validation is dropped, and the cell returns to its previous
            // content.
            if (!dgvParamFns.ValidateParam(Row.Elementkey, parameter, xmlValue))
            {
                dgvLogicParams.CancelEdit();
                return;
            }
            if (parameter.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // Unneccesay zeros removal from the controller in case of integers
                if (parameter.DisplayList.Count > 0 && parameter.DisplayList[0] is TextBoxRange)
                {
                    // If it's an integer remove the unnecessary zeros
                    xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                    // The Int64 round trip drops leading zeros, so "007" becomes "7". Text that is
                    // not a whole number throws FormatException or OverflowException, which the
                    // calling handler catches and shows. EndEdit closes the editor first, so the
                    // normalized value is what the cell keeps.
                    dgvLogicParams.EndEdit();
                    dgvLogicParams.CurrentCell.Value = xmlValue;
                }
            }
            // For float text boxes with a range, the value is passed through Convert.ToString,
            // which returns a string unchanged, so the typed text is committed as it is.
            if (parameter.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                if (parameter.DisplayList.Count > 0 && parameter.DisplayList[0] is TextBoxRange)
                {
                    xmlValue = Convert.ToString(xmlValue);
                    dgvLogicParams.EndEdit();
                    dgvLogicParams.CurrentCell.Value = xmlValue;
                }
            }

            // To get the Dependent parameters
            List<Parameter> dependentParams = new List<Parameter>();

            // Modify the parameter
            if (Row.ModifyParameter(parameter, xmlValue, out dependentParams, UpdateType.INSERT))
            {
                // Refresh the value in the grid
                dgvLogicParams.CurrentCell.Value = parameter.CellValue;
                // The write goes straight to the row with UpdateType.INSERT, not through
                // ConfigurationController. The cell then shows the parameter's own CellValue,
                // which may differ from what was typed, and parameters that changed along with it
                // are refreshed in the logic grid.
                dgvParamFns.ModifyDependencyParameters(dgvLogicParams, dependentParams);
            }
            else
            {
                // In case the value is not valid just refresh the previous value from the object in the grid
                dgvLogicParams.CurrentCell.Value = parameter.CellValue;
                // Maintain in sync the controller and the object (switch back)
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Called from outside to refresh dependent cells in the general grid. Calls for another
        /// element key are ignored, which matters after Prev or Next has moved elementKey to a
        /// different row.
        /// </summary>
        public void RefreshParameters(string eleKey, List<Parameter> paramList)
        {
            if (elementKey == eleKey)
            {
                dgvParamFns.ModifyDependencyParameters(dgvParameters, paramList);
            }
        }

        /// <summary>
        /// Modifies the Parameters
        /// </summary>
        /// 
        private void ModifyParameter(bool isCalledModifyParameter)
        {
            // Get the current parameter
            Parameter parameter = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
            // Commits the current general grid cell. The read and the validation match the logic
            // grid's, but validation runs against elementKey, which tracks the current row.
            string xmlValue = parameter.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));
            if (!dgvParamFns.ValidateParam(elementKey, parameter, xmlValue))
            {
                dgvParameters.CancelEdit();
                return;
            }
            // Whole numbers with a range are normalized as in ModifyLogicParameter, so "0042"
            // becomes "42".
            if (parameter.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // Unneccesay zeros removal from the controller in case of integers
                if (parameter.DisplayList.Count > 0 && parameter.DisplayList[0] is TextBoxRange)
                {
                    // If it's an integer remove the unnecessary zeros
                    xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                    dgvParameters.EndEdit();
                    dgvParameters.CurrentCell.Value = xmlValue;
                }
            }
            if (parameter.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                // Append the value with a decimal point for doubles if it doesn't have a decimal point
                if (!xmlValue.Contains("."))
                    xmlValue = string.Format("{0:F1}", Convert.ToDouble(xmlValue));
            }

            List<Parameter> dependentParams;
            // Only a true argument writes the value. dgvParameters_CellLeave passes false, so on
            // that path the value is only validated and normalized, while the ENCNTR and
            // interdependency steps below still run. The combo box, CellValueChanged and RowLeave
            // handlers pass true.
            if (isCalledModifyParameter)
            {
                dependentParams = new List<Parameter>();
                // When ConfigurationController knows the element, the change goes through it: the
                // returned dependent parameters are refreshed in both grids, and a refused change
                // cancels the edit. Otherwise the row object is changed directly, and its result
                // is not checked.
                if (configCtrl.GetObject(elementKey) != null)
                {
                    // Modify the parameter
                    if (configCtrl.ModifyParameter(elementKey, parameter, xmlValue, out dependentParams, UpdateType.MODIFY))
                    {
                        dgvParamFns.ModifyDependencyParameters(dgvParameters, dgvLogicParams, dependentParams);
                    }
                    else
                    {
                        dgvParameters.CancelEdit();
                    }
                }
                else
                {
                    Row.ModifyParameter(parameter, xmlValue, out dependentParams, UpdateType.MODIFY);
                }
            }
            // Switching the counter on ("1") takes a fresh counter snapshot from the counter row
            // as it stands at this moment, so later comparisons start from there. Switching it off
            // empties the snapshot, so no counter parameter is compared or reverted.
            if (parameter.Key == "ENCNTR")
            {
                if (xmlValue == "1")
                {
                    oldIOParams = new Hashtable();
                    GenericObject counter = configCtrl.getCounterRow((Row)Row);
                    if (counter != null)
                    {
                        foreach (EasyConnect.EasyConnectObjects.Parameter counterParam in counter.Parameters.Values)
                        {
                            Parameter deepParam = new Parameter(counterParam);

                            this.oldIOParams.Add(deepParam.Key, deepParam);
                        }
                    }
                }
                else
                {
                    oldIOParams.Clear();
                }
            }

            // Parameters that depend on one another within the element are then updated through
            // the controller, again only when the controller knows the element key.
            List<ParamDependency> dependentParamList = new List<ParamDependency>();
            if (configCtrl.GetObject(elementKey) != null)
            {
                // Modify interparameters dependency
                configCtrl.ModifyInterdependencyParameters(elementKey, parameter, out dependentParamList, UpdateType.MODIFY);
            }
        }

        /// <summary>
        /// Finds the child of the current row's card whose PNO text equals pno. The caption must be
        /// exactly "6 DO", "12 DI", "8 DI" or "4 AI", or null is returned, and Row must be of the
        /// matching row type or the cast throws. The scan does not stop at a match, so with
        /// duplicate numbers the last one wins. Example: getRow(3, "8 DI") returns the DI child
        /// whose PNO is "3"; a PNO stored as "03" would not match.
        /// </summary>
        private GenericObject getRow(int pno, string text)
        {
            GenericObject obj = null;
            switch (text)
            {
                case "6 DO":
                    {
                        for (int i = 0; i < ((MRTUDORow)Row).Card.ChildList.Count; i++)
                        {
                            GenericObject doRow = ((MRTUDORow)Row).Card.ChildList[i];
                            if (((Parameter)doRow.Parameters["PNO"]).XmlInnerText == pno.ToString())
                                obj = (MRTUDORow)doRow;
                        }
                    }
                    break;
                case "12 DI":
                case "8 DI":
                    {
                        for (int i = 0; i < ((MRTUDIRow)Row).Card.ChildList.Count; i++)
                        {
                            GenericObject diRow = ((MRTUDIRow)Row).Card.ChildList[i];
                            if (((Parameter)diRow.Parameters["PNO"]).XmlInnerText == pno.ToString())
                                obj = (MRTUDIRow)diRow;
                        }
                    }
                    break;
                case "4 AI":
                    {
                        for (int i = 0; i < ((MRTUAIRow)Row).Card.ChildList.Count; i++)
                        {
                            GenericObject aiRow = ((MRTUAIRow)Row).Card.ChildList[i];
                            if (((Parameter)aiRow.Parameters["PNO"]).XmlInnerText == pno.ToString())
                                obj = (MRTUAIRow)aiRow;
                        }
                    }
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Reports whether anything differs from the snapshots. Each live row parameter is compared
        /// by XmlInnerText with the copy that has the same key, and keys missing from the snapshot
        /// are skipped. The first difference ends the row loop, and the counter row, when there is
        /// one, is then compared the same way against oldIOParams.
        /// </summary>
        private bool CheckforEdit()
        {
            bool isEditted = false;

            Hashtable modifiedRow = new Hashtable();
            modifiedRow = this.Row.Parameters;

            foreach (Parameter param in modifiedRow.Values)
            {
                if (this.oldParameters.ContainsKey(param.Key))
                {
                    if (((EasyConnect.EasyConnectObjects.Parameter)oldParameters[param.Key]).XmlInnerText != param.XmlInnerText)
                    {
                        isEditted = true;
                        break;
                    }
                }
            }
            // The counter row must be an IOCounter or null, because the direct cast throws for any
            // other type.
            IOCounter visibleRow = (IOCounter)configCtrl.getCounterRow((Row)(object)this.Row);
            Hashtable visibleParams = new Hashtable();
            if (visibleRow != null)
            {
                visibleParams = visibleRow.Parameters;
                foreach (Parameter param in visibleParams.Values)
                {
                    if (this.oldIOParams.ContainsKey(param.Key))
                    {
                        if (((EasyConnect.EasyConnectObjects.Parameter)oldIOParams[param.Key]).XmlInnerText != param.XmlInnerText)
                        {
                            isEditted = true;
                            break;
                        }
                    }
                }
            }

            // Example: NAME "Pump1" in the snapshot and "Pump2" in the live row give true, even if
            // the counter is unchanged.
            return isEditted;
        }

        /// <summary>
        /// Function to update the Data
        /// </summary>
        /// <returns></returns>
        private bool saveData()
        {
            // Initializing the saveconfigvalue to true
            bool saveConfig = true;

            // Displaying the messagebox asking user to save the data 
            DialogResult result = MessageBox.Show(Resource.thepointdataisntsaveddoyouwanttosavethedata,
                Resource.close, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // If the user clicks on the Yes button
            if (result == DialogResult.Yes)
            {
                // Yes leads here. On DO cards the command and feedback checks run first, while
                // Prev, Next and OK run them for every card. Then the logic grid is checked and
                // the logic engine is set up before updateData(true) commits. Any failed check
                // returns false without committing.
                if (cardText.Contains("DO"))
                {
                    if (!isValidCommandValues())
                    {
                        MessageBox.Show(Resource.pleaseconfigurebothopencommandinputandclosecommandinputtoproceed,
                            Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (!isValidFeedbackValue())
                    {
                        MessageBox.Show(Resource.pleaseconfigurethefeedbackaddresstoproceed,
                            Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                if (dgvLogicParams != null)
                {
                    foreach (DataGridViewRow dgvRow in dgvLogicParams.Rows)
                    {
                        Parameter parameter = (Parameter)dgvRow.Tag;
                        // The committed cell value is read, not the editor text. NAME is checked
                        // against the device's logic variable names, and every other editable row
                        // is validated again.
                        string xmlValue = parameter.GetXmlValue(Convert.ToString(dgvRow.Cells["colParamValue"].Value));
                        if (parameter.Key == "NAME")
                        {
                            if (!validateLogicName(xmlValue))
                            {
                                return false;
                            }
                        }
                        if (!dgvRow.Cells["colParamValue"].ReadOnly && !dgvParamFns.ValidateParam(elementKey, parameter, xmlValue))
                            return false;
                    }
                }
                // When the row's logic engine is switched on, its NAME must not clash. If the
                // device has no logic engine master yet, the logic variable children are added to
                // the element three levels above the row.
                if (Row.Parameters.Contains("LOGICEN"))
                    if (((Parameter)Row.Parameters["LOGICEN"]).XmlInnerText == "1")
                    {
                        if (!validateLogicName(((Parameter)Row.Parameters["NAME"]).XmlInnerText))
                            return false;
                        if (!configCtrl.GetDeviceController(KeyGenerator.GetDeviceID(Row.Elementkey)).isLogicEngineMasterExists())
                            configCtrl.AddVariableChilds(Row.Parent.Parent.Parent.Elementkey);


                    }
                // Updating the data with the new changes
                updateData(true);
            }

            // If the user clicks on the No button
            else if (result == DialogResult.No)
            {
                // No restores the snapshot values, and true is still returned, so the caller may
                // close or move on.
                updateData(false);
                // If no, revert back to the original values.
            }

            // If the user clicks on the Cancel button
            else
            {
                // Cancel leaves the live values as edited and returns false.
                saveConfig = false;
            }

            // False, from Cancel or from a failed check after Yes, tells the caller to keep the
            // dialog on this point. A completed Yes or No gives true.
            return saveConfig;
        }

        /// <summary>
        /// Update the modifications before the form is closed.
        /// </summary>
        private bool updateData(bool saveType)
        {
            // Either rolls back (saveType false) or commits (saveType true) the current row and
            // its counter row, working only on values that differ from the snapshots.
            bool saveSuccess = true;
            List<Parameter> dependentParams = new List<Parameter>();

            // The counter row is looked up once and used by both branches; when it is null, every
            // counter step is skipped.
            IOCounter counter = (IOCounter)configCtrl.getCounterRow((Row)(object)Row);

            // Restore the initial values when the changes are discarded
            EventAlarmConstants.refreshDGVRows = true; // will reflect in EventAlarmForm page
            // Rollback. The DO row is flagged as closing both before and after the writes.
            if (saveType == false)
            {
                // To delete all the controller objects
                if (this.Text.Contains("DO"))
                {
                    ((MRTUDORow)Row).isClosing = true;
                }

                // Example: a snapshot NAME of "Pump1" and a live NAME of "Pump2" make the device
                // controller write "Pump1" back and mark the row as modified. Values are written
                // back only while ConfigurationController still knows the element, and keys
                // present only in the live table are left alone.
                foreach (Parameter value in this.oldParameters.Values)
                {
                    if (Row.Parameters.ContainsKey(value.Key))
                    {
                        if (((Parameter)Row.Parameters[value.Key]).XmlInnerText != value.XmlInnerText)
                        {
                            if (configCtrl.GetObject(elementKey) != null)
                            {
                                MRTU.devctlr.ModifyParameter(Row.Elementkey, ((Parameter)Row.Parameters[value.Key]), value.XmlInnerText, out dependentParams, UpdateType.MODIFY);
                                Row.isModified = true;
                            }
                        }
                    }
                }

                if (counter != null)
                {
                    foreach (Parameter value in oldIOParams.Values)
                    {
                        if (counter.Parameters.ContainsKey(value.Key))
                        {
                            if (((Parameter)counter.Parameters[value.Key]).XmlInnerText != value.XmlInnerText)
                            {
                                if (configCtrl.GetObject(counter.Elementkey) != null)
                                {
                                    MRTU.devctlr.ModifyParameter(counter.Elementkey, ((Parameter)counter.Parameters[value.Key]), value.XmlInnerText, out dependentParams, UpdateType.MODIFY);
                                    // After a counter value is written back, the counter row saves
                                    // itself into its parent at its own row number.
                                    counter.Save(counter.Parent, counter.RowNumber, true);
                                    counter.isModified = true;
                                }
                            }
                        }
                    }
                }

                // To set the controller object with default values at close
                if (this.Text.Contains("DO"))
                {
                    ((MRTUDORow)Row).isClosing = true;
                }
            }

            // Saving the parameters
            else if (saveType == saveSuccess)
            {
                // Modifying only the changed parameters
                foreach (Parameter value in this.Row.Parameters.Values)
                {
                    // saveSuccess is still true here, so this branch runs exactly when saveType is
                    // true. A live value that differs from its snapshot is already in the
                    // parameter; it is passed to the device controller's ModifyParameter with
                    // itself as the new value, and the row is marked as modified.
                    if (oldParameters.ContainsKey(value.Key))
                    {
                        if (((Parameter)oldParameters[value.Key]).XmlInnerText != value.XmlInnerText)
                        {
                            if (configCtrl.GetObject(elementKey) != null)
                            {
                                MRTU.devctlr.ModifyParameter(Row.Elementkey, value, value.XmlInnerText, out dependentParams, UpdateType.MODIFY);
                                Row.isModified = true;
                            }
                        }
                    }
                }

                if (counter != null)
                {
                    foreach (Parameter value in counter.Parameters.Values)
                    {
                        if (oldIOParams.ContainsKey(value.Key))
                        {
                            if (((Parameter)oldIOParams[value.Key]).XmlInnerText != value.XmlInnerText)
                            {
                                if (configCtrl.GetObject(counter.Elementkey) != null)
                                {
                                    MRTU.devctlr.ModifyParameter(counter.Elementkey, value, value.XmlInnerText, out dependentParams, UpdateType.MODIFY);
                                    counter.Save(counter.Parent, counter.RowNumber, true);
                                    counter.isModified = true;
                                }
                            }
                        }
                    }

                    // The saved counter values become the new reference values
                    oldIOParams = new Hashtable();
                    foreach (Parameter value in counter.Parameters.Values)
                    {
                        Parameter deepParam = new Parameter(value);
                        this.oldIOParams.Add(deepParam.Key, deepParam);
                    }
                }

                // The saved row values become the new reference values
                oldParameters = new Hashtable();
                foreach (Parameter value in this.Row.Parameters.Values)
                {
                    Parameter deepParam = new Parameter(value);
                    this.oldParameters.Add(deepParam.Key, deepParam);
                }
            }

            // Both branches return true, and no caller in this form branches on the result.
            return true;
        }

        /// <summary>
        /// Function to validate Command values
        /// </summary>
        /// <returns></returns>
        private bool isValidCommandValues()
        {
            // When local commands exist and are enabled ("1"), both OPENCMD and CLOSECMD must hold
            // something other than "0". Example: LOCALCMD 1, OPENCMD 3 and CLOSECMD 0 give false,
            // while LOCALCMD 0 passes whatever the command inputs hold. Rows without LOCALCMD
            // pass, and rows that have it are expected to carry OPENCMD and CLOSECMD as well.
            bool isValid = true;
            if (Row.Parameters.ContainsKey("LOCALCMD"))
            {
                Parameter param = (Parameter)Row.Parameters["LOCALCMD"];
                Parameter param1 = (Parameter)Row.Parameters["OPENCMD"];
                Parameter param2 = (Parameter)Row.Parameters["CLOSECMD"];
                if (param.XmlInnerText == "1")
                {
                    if (param1.XmlInnerText == "0" || param2.XmlInnerText == "0")
                    {
                        isValid = false;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Function to validate Feedback values
        /// </summary>
        /// <returns></returns>
        private bool isValidFeedbackValue()
        {
            // Enabled feedback (ENFB "1") needs a feedback address other than "0", and rows
            // without ENFB pass. Example: ENFB 1 with FBADDR 0 gives false.
            bool isValid = true;
            if (Row.Parameters.ContainsKey("ENFB"))
            {
                Parameter param = (Parameter)Row.Parameters["ENFB"];
                Parameter param1 = (Parameter)Row.Parameters["FBADDR"];
                if (param.XmlInnerText == "1")
                {
                    if (param1.XmlInnerText == "0")
                    {
                        isValid = false;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// This function gets the row's maxLimit
        /// </summary>
        /// <returns></returns>
        private int getMaxLimit()
        {
            // Any caption containing "4" gives 4. Otherwise the first of "6", "8" and "12" found
            // decides, and 4 is the default. Example: "12 DI" contains no "4", "6" or "8", so it
            // gives 12, while "8 DI" gives 8 and "4 AI" gives 4.
            int limit = 4;
            if (!cardText.Contains("4"))
            {
                if (cardText.Contains("6"))
                {
                    limit = 6;
                }
                else if (cardText.Contains("8"))
                {
                    limit = 8;
                }
                else if (cardText.Contains("12"))
                {
                    limit = 12;
                }
            }
            return limit;

        }

        /// <summary>
        /// Function to validate Double Indication Config
        /// </summary>
        /// <returns></returns>
        private bool isValidOT(string value)
        {
            // Checks an OT choice before it is written. On the last point a double choice is
            // refused and reported, and OT is set to the matching single type. A double choice
            // must also pass the parent's DI check, and the next point must not itself be double.
            // Example: on an 8 DI card, choosing "Double Indication" for point 8 shows a message,
            // sets OT to "Single Indication" and returns false, and the caller cancels the edit.
            bool isValid = true;
            Parameter param = (Parameter)Row.Parameters["PNO"];
            int count = Convert.ToInt32(param.XmlInnerText);

            if (count == maxLimit)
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

            if (value == "Double Indication" || value == "Double Command")
            {
                if (!MRTU.checkDIValidity(value))
                {
                    return false;
                }
            }

            // The point number is moved to the next point. For example, PNO 3 checks the row with
            // PNO 4 in Module. Only a double choice takes the next point, so only it can clash.
            count++;
            // Module is the card from the first constructor. The next point's OT text is compared
            // with the same two display strings, and a match shows the double-command message for
            // either double type.
            foreach (GenericObject temp in Module.ChildList)
            {
                if ((value == "Double Indication" || value == "Double Command") && temp.Parameters.ContainsKey("PNO"))
                {
                    if (((Parameter)temp.Parameters["PNO"]).XmlInnerText == count.ToString())
                    {
                        if (((Parameter)temp.Parameters["OT"]).XmlInnerText == "Double Command"
                        || ((Parameter)temp.Parameters["OT"]).XmlInnerText == "Double Indication")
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
        /// Function to modify OT Parameter
        /// </summary>
        /// <param name="rtuconst"></param>
        private void modifyOTParameter(string rtuconst)
        {
            // Writes OT straight on the row with UpdateType.MODIFY, without going through
            // ConfigurationController or the validation used by the grid paths.
            List<Parameter> dependentParams = new List<Parameter>();
            // Get the current parameter
            Parameter parameter = (Parameter)Row.Parameters["OT"];
            Row.ModifyParameter(parameter, rtuconst, out dependentParams, UpdateType.MODIFY);
        }

        /// <summary>
        /// Counter edits follow the same steps as ModifyLogicParameter, but they validate and write
        /// on the counter row instead of the channel row.
        /// </summary>
        private void ModifyCounterParameter()
        {
            // Get the current parameter
            Parameter parameter = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
            // The counter row is looked up afresh on every edit. The counter grid is filled only
            // from an existing counter row, in tabControl_SelectedIndexChanged.
            Row obj = (Row)configCtrl.getCounterRow((Row)(object)this.Row);
            string xmlValue = parameter.GetXmlValue(Convert.ToString(dgvCounterParams.CurrentCell.EditedFormattedValue));
            if (!dgvParamFns.ValidateParam(obj.Elementkey, parameter, xmlValue))
            {
                dgvCounterParams.CancelEdit();
                return;
            }
            if (parameter.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // Unneccesay zeros removal from the controller in case of integers
                if (parameter.DisplayList.Count > 0 && parameter.DisplayList[0] is TextBoxRange)
                {
                    // If it's an integer remove the unnecessary zeros
                    xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                    dgvCounterParams.EndEdit();
                    dgvCounterParams.CurrentCell.Value = xmlValue;
                }
            }
            if (parameter.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                if (parameter.DisplayList.Count > 0 && parameter.DisplayList[0] is TextBoxRange)
                {
                    xmlValue = Convert.ToString(xmlValue);
                    dgvCounterParams.EndEdit();
                    dgvCounterParams.CurrentCell.Value = xmlValue;
                }
            }

            // To get the Dependent parameters
            List<Parameter> dependentParams = new List<Parameter>();

            // Modify the parameter
            if (obj.ModifyParameter(parameter, xmlValue, out dependentParams, UpdateType.INSERT))
            {
                // Refresh the value in the grid
                dgvCounterParams.CurrentCell.Value = parameter.CellValue;
                dgvParamFns.ModifyDependencyParameters(dgvCounterParams, dependentParams);
            }
            else
            {
                // In case the value is not valid just refresh the previous value from the object in the grid
                dgvCounterParams.CurrentCell.Value = parameter.CellValue;
                // Maintain in sync the controller and the object (switch back)
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Function to get the individual row's size
        /// </summary>
        /// <returns></returns>
        private int dgvHeight()
        {
            // Example: a 20-pixel header and five rows of 22 pixels give 20 + 110 + 30 = 160.
            int dgv_Height = dgvParameters.ColumnHeadersHeight;
            foreach (DataGridViewRow dgvRow in dgvParameters.Rows)
                dgv_Height += dgvRow.Height;
            return dgv_Height + 30;
        }

        /// <summary>
        /// Parameters Data Error Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event here takes the place of the grid's default data error handling;
            // the offending cell is cleared to an empty value.
            e.Cancel = true;

            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Parameter Grid Cell leave event, for those events which doesnot have a cellselectionchanged function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Text-like cells are handled when focus leaves them with a pending edit. The call
            // below validates and normalizes the value without writing it, CellValueChanged does
            // the writing, and the cell is then reset from the parameter's CellValue.
            try
            {
                // Modifying when a value is changed in the table
                if (cellEdit.IsDirty(dgvParameters))
                {
                    //Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if (parameter.DisplayControl == GridViewControlType.TEXTBOX ||
                        parameter.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX ||
                        parameter.DisplayControl == GridViewControlType.BINARYCHKDCMB ||
                        parameter.DisplayControl == GridViewControlType.IPADDRESS ||
                        parameter.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        parameter.DisplayControl == GridViewControlType.PHONENUMBER ||
                        parameter.DisplayControl == GridViewControlType.MACADDR ||
                        parameter.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        ModifyParameter(false); // Dont want to modify again if already modified
                        if (parameter.HeaderText == "Device Name")
                        {
                            this.oldFileName = parameter.CellValue;
                        }
                        dgvParameters.CurrentCell.Value = parameter.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a conversion exception from ModifyParameter, is shown,
                // and the edit is cancelled.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// All the functions that should be invoked when the editingControl for the dgvparameter grid is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The configuration is marked as unsaved as soon as an editor opens, before any
                // value changes.
                ApplicationData.IsConfigSaved = false;
                Parameter parameter = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                // Watch starts tracking this editing control for IsDirty. The grid reuses editing
                // controls between cells, so the combo handler is removed before it is added,
                // which keeps it attached only once.
                cellEdit.Watch(e.Control);
                // Adding the event handler to all the combo box events
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new System.EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new System.EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Parameter Grid Combobox Change Event
        /// </summary>
        /// <param name="sender"></param>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Runs as soon as an item is picked in a combo box, before the cell itself commits. OT
            // choices go through isValidOT, and enabling feedback or local commands requires at
            // least one DI point on the parent; a refusal cancels the edit. Otherwise
            // ModifyParameter(true) writes the value at once.
            try
            {
                // Get the parameter of the current cell from the controller and modify the parameter
                Parameter parameter = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                string oldCellValue = parameter.CellValue;
                string mappedValue = parameter.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));

                if (parameter.Key == "OT")
                {
                    if (!isValidOT(dgvParameters.CurrentCell.EditedFormattedValue.ToString()))
                    {
                        dgvParameters.CancelEdit();
                        return;
                    }
                }
                else if (parameter.Key == "ENFB" || parameter.Key == "LOCALCMD")
                {
                    // Example: choosing "Enable" for LOCALCMD while MRTU.getDiPoints() is empty
                    // shows the local command message and cancels the choice.
                    if (Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue) == "Enable")
                    {
                        //check if there exists a DI module
                        if (MRTU.getDiPoints().Count == 0)
                        {
                            //since there is no DI module, this feature shd not be enabled
                            if (parameter.Key == "ENFB")
                            {
                                MessageBox.Show(Resource.nodimoduleavailabletosetasfeedbackpoint);
                            }
                            else if (parameter.Key == "LOCALCMD")
                            {
                                MessageBox.Show(Resource.nodimoduleavailabletosetasopencommandinputorclosecommandinputpoint);
                            }
                            dgvParameters.CancelEdit();
                            return;
                        }
                    }
                }

                ModifyParameter(true);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Parameter Grid CellValue Change Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes text-like cells once their value has been applied to the cell, as long as the
            // tracker still reports the edit as pending.
            try
            {
                // Modifying when a value is changed in the table
                if (cellEdit.IsDirty(dgvParameters))
                {
                    // The tracker is marked applied first; the Value assignment below raises
                    // CellValueChanged again.
                    cellEdit.Applied();
                    // Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    string oldCellValue = parameter.CellValue;

                    if (parameter.DisplayControl == GridViewControlType.TEXTBOX ||
                        parameter.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX ||
                        parameter.DisplayControl == GridViewControlType.BINARYCHKDCMB ||
                        parameter.DisplayControl == GridViewControlType.IPADDRESS ||
                        parameter.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        parameter.DisplayControl == GridViewControlType.PHONENUMBER ||
                        parameter.DisplayControl == GridViewControlType.MACADDR ||
                        parameter.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        // An OT value that isValidOT refuses is cancelled before anything is
                        // written.
                        if (parameter.Key == "OT" && !isValidOT(dgvParameters.CurrentCell.EditedFormattedValue.ToString()))
                        {
                            dgvParameters.CancelEdit();
                            return;
                        }
                        ModifyParameter(true);
                        dgvParameters.CurrentCell.Value = parameter.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Parameter Grid CellClick Event, to handle Logic Name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the value column (index 1) of a data row reacts; header clicks carry a row
                // index of -1.
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    // For Logic Engine Converter
                    // Get the parameter for the particular cell
                    Parameter param = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;
                    if (!param.IsCellEnabled)
                        return;
                    else
                    {
                        // Logic names are picked in a separate dialog instead of being typed, and
                        // only while the configuration is editable.
                        if (ApplicationData.isConfEditable == true)
                        {
                            if (param.DisplayControl == GridViewControlType.LOGICNAME)
                            {
                                int logicType = 0;
                                GenericObject configObject = this.Row.Parent;
                                // The converter passed to the dialog sits four parents above the
                                // row (Row.Parent, then three more), and the cast throws if that
                                // object is not a Converter.
                                UserInterface.Configuration.ParamAndTabForm.fclsConfigLogicNames logiNameForm = new UserInterface.Configuration.ParamAndTabForm.fclsConfigLogicNames(this.Row, (Converter)configObject.Parent.Parent.Parent, param.XmlInnerText, logicType);
                                if (logiNameForm.ShowDialog() == DialogResult.OK)
                                {
                                    List<Parameter> dependentParams = new List<Parameter>();
                                    // Rows that have an element key change through
                                    // ConfigurationController; otherwise the row object is changed
                                    // directly.
                                    if (this.Row.Elementkey != null)
                                        ConfigurationController.Instance().ModifyParameter(this.Row.Elementkey, param, logiNameForm.name, out dependentParams, UpdateType.MODIFY);
                                    else
                                        this.Row.ModifyParameter(param, logiNameForm.name, out dependentParams, UpdateType.MODIFY);
                                    dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                    // When the dialog was opened from a CPU row grid, the new name
                                    // is also shown in that grid's row.
                                    if (this.dgvCPU != null)
                                    {
                                        dgvCardFns.changeCellValue(this.dgvCPU, this.cpuRowIndex, param);
                                    }
                                }
                            }
                        }
                        return;

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Parameter Grid Pre-RowLeave Event, for Combo boxes which has a cellselectionchanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Combo box cells are written here when the row is left with a pending edit and the
            // cell is enabled. PORT and InactivityTimer are not written here.
            try
            {
                // Modifying when a value is changed in the table
                if (cellEdit.IsDirty(dgvParameters))
                {
                    // Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if (parameter.DisplayControl == GridViewControlType.COMBOBOX
                        && parameter.IsCellEnabled)
                    {
                        if (parameter.Key != "PORT" && parameter.Key != "InactivityTimer")
                            ModifyParameter(true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Parameter Grid Cell End edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Handling the row entry condition
                // If it's the logic rows and the if it's a textbox or just the first cell is changed,that row is now in edit mode and the editmode has been lost first time,
                // hence the modify should be done 
                if (dgvLogicParams.CurrentCell.RowIndex == dgvLogicParams.RowCount - 1)
                {
                    // Only non-combo cells whose edit is no longer pending are written here; combo
                    // cells are written through SelectionChangeCommitted.
                    Parameter parameter = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (parameter.DisplayControl != GridViewControlType.COMBOBOX && !dgvLogicParams.IsCurrentCellDirty)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Parameter Grid Cell leave event, for those events which doesnot have a cellselectionchanged function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Non-combo logic cells are written when focus leaves them with a pending edit.
            // Applied runs only after ModifyLogicParameter returns, so an exception leaves the
            // edit pending.
            try
            {
                // Modifying when a value is changed in the table
                if (logicEdit.IsDirty(dgvLogicParams))
                {
                    // Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (!(parameter.DisplayControl == GridViewControlType.COMBOBOX))
                    {
                        ModifyLogicParameter();
                        logicEdit.Applied();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// All the functions that should be invoked when the editingControl for the logic grid is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Uses the same Watch and single-attach pattern as the general grid.
                logicEdit.Watch(e.Control);
                // Adding the event handler to all the combo box events
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new System.EventHandler(this.dgvLogicComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new System.EventHandler(this.dgvLogicComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Logic Parameter Grid Combobox Change Event
        /// </summary>
        /// <param name="sender"></param>
        private void dgvLogicComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Logic combo choices are written as soon as they are picked, without the OT and DI
            // checks that the general grid applies.
            try
            {
                // Get the parameter of the current cell from the controller and modify the parameter
                Parameter parameter = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                string oldCellValue = parameter.CellValue;
                string mappedValue = parameter.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));
                ModifyLogicParameter();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Parameter Grid Pre-RowLeave Event, for Combo boxes which has a cellselectionchanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Logic grid combo cells that are still pending when the row is left are written here,
            // provided they are enabled.
            try
            {
                // Modifying when a value is changed in the table
                if (logicEdit.IsDirty(dgvLogicParams))
                {
                    // Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (parameter.DisplayControl == GridViewControlType.COMBOBOX
                        && parameter.IsCellEnabled)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Parameters Data Error Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The error is handled here, and the cell is cleared, as in the general grid.
            e.Cancel = true;
            dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        //----------------------------------------Counters Tab Events---------------------------------------------

        /// <summary>
        /// CellLeave Event for the Counter Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCounterParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Non-combo counter cells are written when focus leaves them with a pending edit, and
            // they are marked applied only after the write returns.
            try
            {
                // Modifying when a value is changed in the table
                if (counterEdit.IsDirty(dgvCounterParams))
                {
                    // Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
                    if (!(parameter.DisplayControl == GridViewControlType.COMBOBOX))
                    {
                        ModifyCounterParameter();
                        counterEdit.Applied();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Function to modify the row only at the leave event, when the Combobox's selecteditemchanged event is not there
        /// </summary>
        private void dgvCounterParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Enabled counter combo cells that are still pending when the row is left are written
            // here.
            try
            {
                // Modifying when a value is changed in the table
                if (counterEdit.IsDirty(dgvCounterParams))
                {
                    // Get the current cell's parameter and modify it according to its grid's cell value (->XmlValue)
                    Parameter parameter = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
                    if (parameter.DisplayControl == GridViewControlType.COMBOBOX
                        && parameter.IsCellEnabled)
                    {
                        ModifyCounterParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Parameter Grid Cell End edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCounterParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Handling the row entry condition
                // If it's the logic rows and the if it's a textbox or just the first cell is changed,that row is now in edit mode and the editmode has been lost first time,
                // hence the modify should be done 
                if (dgvCounterParams.CurrentCell.RowIndex == dgvCounterParams.RowCount - 1)
                {
                    // As in the logic grid, the last row's non-combo cell is written when its edit
                    // is no longer pending.
                    Parameter parameter = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
                    if (parameter.DisplayControl != GridViewControlType.COMBOBOX && !dgvCounterParams.IsCurrentCellDirty)
                    {
                        ModifyCounterParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        /// <summary>
        /// All the functions that should be invoked when the editingControl for the dgvparameter grid is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCounterParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Uses the same Watch and single-attach pattern as the other two grids.
                counterEdit.Watch(e.Control);
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new System.EventHandler(dgvCounterComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new System.EventHandler(dgvCounterComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Parameters Data Error Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCounterParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Counter grid data errors are handled the same way and the cell is cleared.
            e.Cancel = true;

            dgvCounterParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Fetch the Icounters when counters tab is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The counter grid is rebuilt each time its tab is selected, from the current counter
            // row and only with keys listed as counter profile columns. With no counter row an
            // empty table is shown, which clears rows left over from a previous point.
            if (tabControl1.SelectedIndex == 2)
            {
                Hashtable params_counter = new Hashtable();
                Row ioCounter = (Row)configCtrl.getCounterRow((Row)(object)this.Row);
                if (ioCounter != null)
                {
                    // To get all the counter params and add to the counters tab
                    foreach (EasyConnect.EasyConnectObjects.Parameter counterParam in ioCounter.Parameters.Values)
                    {
                        if (Constants.getCounterProfileColumnNames().ContainsKey(counterParam.Key))
                        {
                            params_counter.Add(counterParam.Key, counterParam);
                        }
                    }

                    // To display the counters tab params
                    dgvParamFns.DisplayParameters(dgvCounterParams, params_counter);
                }
                else
                {
                    dgvParamFns.DisplayParameters(dgvCounterParams, params_counter);
                }
            }
        }

        /// <summary>
        /// Parameter Grid Combobox Change Event
        /// </summary>
        /// <param name="sender"></param>
        private void dgvCounterComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Counter combo choices are written as soon as they are picked.
            try
            {
                // Get the parameter of the current cell from the controller and modify the parameter
                Parameter parameter = (Parameter)dgvCounterParams.Rows[dgvCounterParams.CurrentCell.RowIndex].Tag;
                string oldCellValue = parameter.CellValue;
                string mappedValue = parameter.GetXmlValue(Convert.ToString(dgvCounterParams.CurrentCell.EditedFormattedValue));
                ModifyCounterParameter();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvCounterParams.CancelEdit();
            }
        }

        // To close the form on pressing the esc key
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape offers to save when there are changes and then closes the form. If the
            // prompt is cancelled, the form is still closed: FormClosing, which would ask again or
            // keep it open, is unhooked first. Disposed outright, under Mono the modal left the
            // main window disabled.
            if (keyData == Keys.Escape)
            {
                if (CheckforEdit())
                {
                    saveData();
                }
                this.FormClosing -= fclsMRTUPopUp_FormClosing;
                this.Close();
                return true;    // indicates that you handled this keystroke
            }
            // Tab moves between the editable value cells of the general grid. The read-only value
            // cells are counted first, and when all of them are read-only Tab gets the default
            // handling; this also ensures that the searches below find a cell and end.
            int disabledRowCount = 0;
            for (int i = 0; i < dgvParameters.Rows.Count; i++)
            {
                if (dgvParameters.Rows[i].Cells[1].ReadOnly)
                    disabledRowCount++;
            }
            // CurrentCell must be set here, because its row is where the search starts.
            int disRowIndex = dgvParameters.CurrentCell.RowIndex;
            if (disabledRowCount != dgvParameters.Rows.Count)
            {
                // From the name column the search starts at the current row, and reaching the row
                // count wraps it to 0. Example: with five rows, rows 2 and 3 read-only and current
                // row 2, the index moves to 3, then to 4, and the value cell of row 4 is selected.
                if ((keyData == Keys.Tab) && ((dgvParameters.CurrentCell.ColumnIndex) == 0))
                {
                    if (!(disRowIndex > this.dgvParameters.Rows.Count - 1))
                    {
                        while (disRowIndex <= this.dgvParameters.Rows.Count - 1 && this.dgvParameters.Rows[disRowIndex].Cells[1].ReadOnly)
                        {
                            disRowIndex++;
                            if (disRowIndex == dgvParameters.Rows.Count)
                                disRowIndex = 0;
                        }
                        this.dgvParameters.CurrentCell = this.dgvParameters.Rows[disRowIndex].Cells[1];
                        return true;
                    }
                    else
                    {
                        this.dgvParameters.CurrentCell = this.dgvParameters.Rows[0].Cells[1];
                        return true;
                    }

                }
                else if ((keyData == Keys.Tab) && ((dgvParameters.CurrentCell.ColumnIndex) == 1) && (dgvParameters.CurrentCell.RowIndex <= dgvParameters.Rows.Count - 1))
                {
                    // From the value column the search starts at the next row and wraps by setting
                    // the index to -1, so index + 1 is row 0. Example: with five rows, current row
                    // 3, row 4 read-only and row 0 editable, the index becomes 4, wraps to -1, and
                    // row 0 is selected. Shift+Tab arrives as Tab combined with Shift, so it
                    // matches neither branch and gets the default handling.
                    if (!(disRowIndex + 1 > this.dgvParameters.Rows.Count - 1))
                    {
                        while (disRowIndex + 1 <= this.dgvParameters.Rows.Count - 1 && this.dgvParameters.Rows[disRowIndex + 1].Cells[1].ReadOnly)
                        {
                            disRowIndex++;
                            if (disRowIndex + 1 == dgvParameters.Rows.Count)
                                disRowIndex = -1;
                        }
                        this.dgvParameters.CurrentCell = this.dgvParameters.Rows[disRowIndex + 1].Cells[1];
                        return true;
                    }
                    else
                    {
                        this.dgvParameters.CurrentCell = this.dgvParameters.Rows[0].Cells[1];
                        return true;
                    }


                }
                else
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);

        }

        /// <summary>
        /// Prev Button clicking event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Leaving a point with Prev runs the command and feedback checks, the logic grid
            // checks and, if anything changed, the save prompt. Any refusal or a cancelled prompt
            // keeps the dialog on the current point.
            if (!isValidCommandValues())
            {
                MessageBox.Show(Resource.pleaseconfigurebothopencommandinputandclosecommandinputtoproceed,
                   Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!isValidFeedbackValue())
            {
                MessageBox.Show(Resource.pleaseconfigurethefeedbackaddresstoproceed,
                    Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (dgvLogicParams != null)
                {
                    Parameter parameter;
                    string xmlValue;
                    foreach (DataGridViewRow dgvRow in dgvLogicParams.Rows)
                    {
                        parameter = (Parameter)dgvRow.Tag;
                        xmlValue = parameter.GetXmlValue(Convert.ToString(dgvRow.Cells["colParamValue"].Value));
                        if (parameter.Key == "NAME")
                        {
                            if (!validateLogicName(xmlValue))
                            {
                                return;
                            }
                        }
                        if (!dgvRow.Cells["colParamValue"].ReadOnly && !dgvParamFns.ValidateParam(elementKey, parameter, xmlValue))
                            return;
                    }
                }
                // If nothing differs from the snapshots, the move happens without a prompt.
                if (CheckforEdit())
                {
                    if (!saveData())
                    {
                        return;
                    }
                }

                // The button is disabled on point 1, so count is above 1 here in normal use. The
                // card is expected to hold a child for the previous point number, because getRow
                // returns null otherwise.
                int count = Convert.ToInt32(((Parameter)Row.Parameters["PNO"]).XmlInnerText);
                if (count > 1)
                {
                    count--;
                    Row = getRow(count, cardText);
                    this.pointNo = Convert.ToInt32(((Parameter)Row.Parameters["PNO"]).XmlInnerText);
                    // The parent highlights the new point, and a DO row gets fresh single
                    // indication and DI point lists before it is displayed.
                    MRTU.highlightSelectedRow(count);

                    this.Text = cardText.Substring(cardText.Length - 2, 2) + "-IO Channel-" + pointNo;
                    if (this.Text.Contains("DO"))
                    {
                        ((MRTUDORow)Row).updateParameters(MRTU.getSingleIndicationPoints(), MRTU.getDiPoints());
                    }

                    elementKey = Row.Elementkey;
                    parameters = Row.Parameters;

                    // New snapshots of the newly shown row and its counter become the base for the
                    // next CheckforEdit.
                    oldParameters = new Hashtable();
                    foreach (Parameter parameter in Row.Parameters.Values)
                    {
                        Parameter deepParam = new Parameter(parameter);
                        this.oldParameters.Add(deepParam.Key, deepParam);
                    }
                    configCtrl = ConfigurationController.Instance();
                    GenericObject counter = configCtrl.getCounterRow((Row)(object)Row);
                    oldIOParams = new Hashtable();
                    if (counter != null)
                    {
                        foreach (EasyConnect.EasyConnectObjects.Parameter counterParam in counter.Parameters.Values)
                        {
                            Parameter deepParam = new Parameter(counterParam);

                            this.oldIOParams.Add(deepParam.Key, deepParam);
                        }
                    }

                    DisplayTabParams(true);
                    // Example: moving from point 2 to point 1 disables Prev, and Next is enabled
                    // because a point now follows.
                    if (count == 1)
                    {
                        btnPrev.Enabled = false;
                    }
                    else
                    {
                        btnPrev.Enabled = true;
                    }
                    btnNext.Enabled = true;
                    // Returning to the General tab means the counter grid is reloaded for the new
                    // point only when its tab is opened again.
                    tabControl1.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Next Button Clicking event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Runs the same checks and prompt as Prev, then steps to the next point number.
            if (!isValidCommandValues())
            {
                MessageBox.Show(Resource.pleaseconfigurebothopencommandinputandclosecommandinputtoproceed,
                    Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!isValidFeedbackValue())
            {
                MessageBox.Show(Resource.pleaseconfigurethefeedbackaddresstoproceed,
                    Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (dgvLogicParams != null)
                {
                    Parameter parameter;
                    string xmlValue;
                    foreach (DataGridViewRow dgvRow in dgvLogicParams.Rows)
                    {
                        parameter = (Parameter)dgvRow.Tag;
                        xmlValue = parameter.GetXmlValue(Convert.ToString(dgvRow.Cells["colParamValue"].Value));
                        if (parameter.Key == "NAME")
                        {
                            if (!validateLogicName(xmlValue))
                            {
                                return;
                            }
                        }
                        if (!dgvRow.Cells["colParamValue"].ReadOnly && !dgvParamFns.ValidateParam(elementKey, parameter, xmlValue))
                            return;
                    }
                }
                // A cancelled prompt or a failed check after Yes keeps the dialog on the current
                // point.
                if (CheckforEdit())
                {
                    if (!saveData())
                    {
                        return;
                    }
                }

                // Getting the max limit count and current count
                int count = Convert.ToInt32(((Parameter)Row.Parameters["PNO"]).XmlInnerText);
                if (count < maxLimit)
                {
                    count++;
                    Row = getRow(count, cardText);
                    this.pointNo = Convert.ToInt32(((Parameter)Row.Parameters["PNO"]).XmlInnerText);
                    MRTU.highlightSelectedRow(count);

                    this.Text = cardText.Substring(cardText.Length - 2, 2) + "-IO Channel-" + pointNo;
                    if (this.Text.Contains("DO"))
                    {
                        ((MRTUDORow)Row).updateParameters(MRTU.getSingleIndicationPoints(), MRTU.getDiPoints());
                    }

                    oldParameters = new Hashtable();
                    foreach (Parameter parameter in Row.Parameters.Values)
                    {
                        Parameter deepParam = new Parameter(parameter);
                        this.oldParameters.Add(deepParam.Key, deepParam);
                    }

                    configCtrl = ConfigurationController.Instance();
                    GenericObject counter = configCtrl.getCounterRow((Row)(object)Row);
                    oldIOParams = new Hashtable();
                    if (counter != null)
                    {
                        foreach (EasyConnect.EasyConnectObjects.Parameter counterParam in counter.Parameters.Values)
                        {
                            Parameter deepParam = new Parameter(counterParam);

                            this.oldIOParams.Add(deepParam.Key, deepParam);
                        }
                    }
                    elementKey = this.Row.Elementkey;
                    parameters = this.Row.Parameters;
                    configCtrl = ConfigurationController.Instance();

                    DisplayTabParams(true);
                    // Next is disabled when the new point is the card's last. Example: on a "12
                    // DI" card reaching 12 matches the "12" test, and on a "6 DO" card reaching 6
                    // matches the "6" test.
                    if ((cardText.Contains("6") && count == 6)
                        || (cardText.Contains("4") && count == 4)
                        || (cardText.Contains("12") && count == 12)
                        || (cardText.Contains("8") && count == 8))
                    {
                        btnNext.Enabled = false;
                    }
                    else
                    {
                        btnNext.Enabled = true;
                    }
                    btnPrev.Enabled = true;
                    tabControl1.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// OK Button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK runs the same checks as Prev and Next but shows no prompt. It sets up the logic
            // engine if needed and commits with updateData(true), which also takes new snapshots,
            // and the dialog stays open.
            if (!isValidCommandValues())
            {
                MessageBox.Show(Resource.pleaseconfigurebothopencommandinputandclosecommandinputtoproceed,
                    Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!isValidFeedbackValue())
            {
                MessageBox.Show(Resource.pleaseconfigurethefeedbackaddresstoproceed,
                   Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (dgvLogicParams != null)
                {
                    Parameter parameter;
                    string xmlValue;
                    foreach (DataGridViewRow dgvRow in dgvLogicParams.Rows)
                    {
                        parameter = (Parameter)dgvRow.Tag;
                        xmlValue = parameter.GetXmlValue(Convert.ToString(dgvRow.Cells["colParamValue"].Value));
                        if (parameter.Key == "NAME")
                        {
                            if (!validateLogicName(xmlValue))
                            {
                                return;
                            }
                        }
                        if (!dgvRow.Cells["colParamValue"].ReadOnly && !dgvParamFns.ValidateParam(elementKey, parameter, xmlValue))
                            return;
                    }
                }
                // If the row has LOGICEN, the device has no logic engine master yet and LOGICEN is
                // "1", the logic variable children are added to the element three levels above the
                // row.
                if (Row.Parameters.Contains("LOGICEN"))
                    if (!configCtrl.GetDeviceController(KeyGenerator.GetDeviceID(Row.Elementkey)).isLogicEngineMasterExists())
                        if (((Parameter)Row.Parameters["LOGICEN"]).XmlInnerText == "1")
                            configCtrl.AddVariableChilds(Row.Parent.Parent.Parent.Elementkey);

                // To save and update the data
                updateData(true);
                tabControl1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Close Button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // FormClosing makes the checks: without changes the dialog closes directly, with
            // changes only when saveData returns true. Under Mono a modal dialog disposed outright
            // leaves the main window disabled.
            this.Close();
        }


        /// <summary>
        /// A close with no pending changes disposes the form. With changes, saveData decides: a
        /// completed Yes or No disposes the form, while Cancel or a failed check after Yes cancels
        /// the close and keeps the point open.
        /// </summary>
        private void fclsMRTUPopUp_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            formClosing = true;
            if (CheckforEdit())
            {
                if (saveData())
                {
                    this.Dispose();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                this.Dispose();
            }
        }
        //-------------------------------------------------------------------------
        //----------------------------------Help foctions--------------------------       
        //------------------------------------------------------------------------

        #region Help
        private void helpMenuItem_OnClick(object sender, System.EventArgs e)
        {
            // The Tag of the clicked menu item holds the help id set by the MouseDown handlers; an
            // item without one does nothing.
            try
            {
                MenuItem item = (MenuItem)sender;
                if (item.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)item.Tag);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// To display a context menu item help at the mouse position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvParameters_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A right click anywhere in the general grid offers Help. The topic is chosen from
                // the card caption (DI, DO or AI) under the MRTU_IO protocol, and no menu appears
                // when the caption matches none of these or the lookup gives HelpMapIds.NULL.
                DataGridView.HitTestInfo hit = dgvParameters.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    HelpMapIds helpTag = HelpMapIds.NULL;
                    if (cardText.Contains("DI"))
                    {
                        helpTag = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("MRTU_IO"), ElementType.MRTUDICARD);
                    }
                    else if (cardText.Contains("DO"))
                    {
                        helpTag = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("MRTU_IO"), ElementType.MRTUDOCARD);
                    }
                    else if (cardText.Contains("AI"))
                    {
                        helpTag = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("MRTU_IO"), ElementType.MRTUAICARD);
                    }
                    if (helpTag != HelpMapIds.NULL)
                    {
                        // A new context menu with a single Help item is built for each click and
                        // shown at the mouse position.
                        ContextMenu menu = new ContextMenu();
                        // Add sub-menu items here. Note that Tag property stores the 
                        // Help ID
                        MenuItem mi = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        mi.Tag = helpTag;
                        menu.MenuItems.Add(mi);
                        menu.Show(dgvParameters, e.Location);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// To display a context menu item help at the mouse position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCounterParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The counter grid offers the counter settings topic for a right click anywhere in
                // it.
                DataGridView.HitTestInfo hit = dgvCounterParams.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    HelpMapIds helpTag = HelpMapIds.NULL;
                    helpTag = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("MRTU_IO"), ElementType.MRTUCounterSettings);
                    if (helpTag != HelpMapIds.NULL)
                    {
                        ContextMenu menu = new ContextMenu();
                        // Add sub-menu items here. Note that Tag property stores the 
                        // Help ID
                        MenuItem mi = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        mi.Tag = helpTag;
                        menu.MenuItems.Add(mi);
                        menu.Show(dgvCounterParams, e.Location);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To display a context menu item help at the mouse position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hit = dgvLogicParams.HitTest(e.X, e.Y);
                // The logic grid offers help only for a right click on the name column of a data
                // row, with the topic chosen from the row's element type under the
                // LogicEngineMaster protocol.
                if (e.Button == MouseButtons.Right && hit.RowIndex > -1 && hit.ColumnIndex == 0)
                {
                    HelpMapIds helpTag = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("LogicEngineMaster"), this.Row.ElementType);
                    if (helpTag != HelpMapIds.NULL)
                    {
                        ContextMenu menu = new ContextMenu();
                        // Add sub-menu items here. Note that Tag property stores the 
                        // Help ID
                        MenuItem mi = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        mi.Tag = helpTag;
                        menu.MenuItems.Add(mi);
                        menu.Show(dgvLogicParams, e.Location);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Function to handle the logic command and logic name column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvLogicParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the same logic name dialog as the general grid's CellClick, but the result is
            // not mirrored into a CPU row grid.
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    // For Logic Engine Converter
                    // Get the parameter for the particular cell
                    Parameter param = (Parameter)dgvLogicParams.Rows[e.RowIndex].Tag;
                    if (!param.IsCellEnabled)
                        return;
                    else
                    {
                        if (ApplicationData.isConfEditable == true)
                        {
                            // If it's a logic name field
                            if (param.DisplayControl == GridViewControlType.LOGICNAME)
                            {
                                int logicType = 0;
                                GenericObject configObject = this.Row.Parent;
                                UserInterface.Configuration.ParamAndTabForm.fclsConfigLogicNames logiNameForm = new UserInterface.Configuration.ParamAndTabForm.fclsConfigLogicNames(this.Row, (Converter)configObject.Parent.Parent.Parent, param.XmlInnerText, logicType);
                                if (logiNameForm.ShowDialog() == DialogResult.OK)
                                {
                                    List<Parameter> dependentParams = new List<Parameter>();
                                    // Modify the parameter
                                    if (this.Row.Elementkey != null)
                                        ConfigurationController.Instance().ModifyParameter(this.Row.Elementkey, param, logiNameForm.name, out dependentParams, UpdateType.MODIFY);
                                    else
                                        this.Row.ModifyParameter(param, logiNameForm.name, out dependentParams, UpdateType.MODIFY);
                                    dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                }
                            }
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
        /// <summary>
        /// To Validate a Logic Name
        /// </summary>
        private bool validateLogicName(string xmlValue)
        {
            #region logic names list
            // Check if the variable name matches any of the logic add/edit parameter names,if so it's name clash,
            if (!string.IsNullOrEmpty(xmlValue))
            {
                // Null or empty values pass. Otherwise the names already used by logic variables
                // in the device are collected from the converter four parents above the row; with
                // no row the list stays empty, and every value passes.
                List<string> logicNamesList = new List<string>();
                if (this.Row != null) //For Add block form site
                {
                    ConfigurationController configCtrl = ConfigurationController.Instance();
                    Converter converter = (Converter)this.Row.Parent.Parent.Parent.Parent;
                    converter.getLogicVariableNameList(this.Row, ref logicNamesList);
                }

                // A value may hold several names separated by ':'. Each name is compared,
                // case-sensitively, with every collected name, and the first clash is reported and
                // refused. Example: "A:B" with "B" already in use shows a message naming 'B' and
                // returns false.
                string[] names = xmlValue.Split(':');

                foreach (string name in names)
                {
                    foreach (string logicName in logicNamesList)
                    {
                        if (name == logicName)
                        {
                            MessageBox.Show(Resource.thename + " '" + name + Resource.hasalreadybeenconfiguredinthedevicepleasereconfigurethename,
                                Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                    }
                }
            }
            #endregion
            return true;
        }


        /// <summary>
        /// To Set Diagnostic Data points as read only mode
        /// </summary>
        /// <param name="profileRow"></param>
        private void modifyDiagpoint(Row profileRow)
        {
            // Diagnostic and counter-like rows (a diagnostic point, a disturbance trigger, or one
            // of the listed row types) become read-only except for logic profile parameters, NAME
            // and, for digital and analog input and output rows, LOGICEN. Other rows are left as
            // they are.
            bool isDiag = false;
            if (profileRow.IsDiagPoint || profileRow.IsDRtrigger || profileRow.rowType == RowType.DBFRPOINT
                 || profileRow.rowType == RowType.DISTRBNCEPOINT || profileRow.rowType == RowType.FAILEDCOUNTER
                 || profileRow.rowType == RowType.FAILEDRESPONSECNTR || profileRow.rowType == RowType.FILEINDICATOR
                 || profileRow.rowType == RowType.IOCOUNTER || profileRow.rowType == RowType.SENDREQSTCNTR
                 || profileRow.rowType == RowType.TRANSMITCOUNTER || profileRow.rowType == RowType.DIAGNOSTIC)
                isDiag = true;
            if (isDiag)
            {
                foreach (Parameter param in profileRow.Parameters.Values)
                {
                    // Logic profile parameters keep whatever enabled state they already had.
                    if (!Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                    {
                        param.IsCellEnabled = false;
                    }
                    if (param.Key == "NAME"
                     || (param.Key == "LOGICEN"
                        && (profileRow.BasicType == BasicTypes.DIGITAL_OUTPUT || profileRow.BasicType == BasicTypes.DIGITAL_INPUT
                        || profileRow.BasicType == BasicTypes.ANALOG_OUTPUT || profileRow.BasicType == BasicTypes.ANALOG_INPUT)))
                    {
                        param.IsCellEnabled = true;
                        if (param.Key == "LOGICEN")
                        {
                            // The current LOGICEN value is passed to
                            // profileRow.modifyLogicParameters with UpdateType.MODIFY.
                            profileRow.modifyLogicParameters(param, param.XmlInnerText, profileRow, UpdateType.MODIFY);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// components is never assigned in this class, so only the base disposal does any work
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with the tabs in the upper panel of a split container and the buttons
        /// in the lower one. The tab pages are added as General, Logic, Counter, which the
        /// RemoveAt(2) calls and the SelectedIndex 2 check rely on. All three grids use
        /// EditOnEnter, so entering a value cell opens its editor and raises EditingControlShowing,
        /// and none of them lets the user add, delete or resize rows. Sizes, positions and texts
        /// come from the form's resources. The FormClosing handler wired here is the one that
        /// Escape unhooks before closing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsRTUPopUp));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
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
            this.tabControl1.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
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
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabLogic);
            this.tabControl1.Controls.Add(this.tabCounter);
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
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
            // fclsRTUPopUp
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
            this.Name = "fclsRTUPopUp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsMRTUPopUp_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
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
