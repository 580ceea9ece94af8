/*
 * Edits a working copy of one Parameter's value range and default XML value, in a dialog owned by
 * the API configuration window. The constructor copies the parameter. initView then shows the one
 * panel that matches DisplayControl: a combo box grid, a text box range or length, or a plain
 * default field. fillParamDetails loads the copy's values into that panel, and disableControls
 * locks it for read-only use. Save runs validateForm, writes the controls back into the copy and
 * makes the copy the result. Every close path goes through the FormClosing handler, which hands
 * actualParam to the parent's currentParam.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EasyConnect.EasyConnectObjects;
using System.Windows.Forms;
using log4net;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.UserInterface.APIConfiguration
{
    public class fclsValueRange : KryptonForm
    {
        /// <summary>
        /// Working copy built from the passed parameter; the panels load from it, and Save and the
        /// data type combo write into it.
        /// </summary>
        Parameter currentParam = null;
        /// <summary>
        /// Starts as the passed parameter and is what the closing handler gives the parent. Save
        /// replaces it with currentParam, so a close without Save returns the reference originally
        /// passed in.
        /// </summary>
        Parameter actualParam;
        /// <summary>
        /// Parent window whose currentParam field receives this form's result on every close.
        /// </summary>
        fclsAPIConfig fclsApi;
        private System.ComponentModel.IContainer components = null;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private Panel pnlMain;
        private SplitContainer mainSplitCtr;
        private Panel pnlTEXTBOX;
        private GroupBox grpTextBox;
        private Label label1;
        ComboBox cmbDataType;
        TextBox txtLength;
        private Label lblStrLength;
        private TextBox txtDefault;
        private Label lblDefault;
        TextBox txtMaxRange;
        private Label lblHyphen;
        TextBox txtMinRange;
        private Label lblRange;

        private Panel pnlCOMBOBOX;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private KryptonButton btnDel;
        private KryptonButton btnAdd;
        private KryptonButton btnUP;
        private KryptonButton btnDown;
        private TextBox txtCmbDefault;
        private Label label2;
        private GroupBox groupBox3;
        private KryptonDataGridView dgvCmbBox;
        private Panel pnlBottom;
        private GroupBox groupBox1;
        private KryptonButton btnSave;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private KryptonButton btnCancel;
        private SplitContainer txtboxSplit;
        private DataGridViewTextBoxColumn colDisplay;
        private DataGridViewTextBoxColumn colXml;
        private SplitContainer cmbBoxSplit;
        private Panel pnlDef;
        private Label label3;
        private TextBox txtBoxOtherDef;
        
        /// <summary>
        /// Initial method to load the value range window
        /// </summary>
        /// <param name="param">Parameter that is to be edited</param>
        /// <param name="apiConfig">The API Configuration window parent of this form</param>
        /// <param name="isEnabled">If the parent config window is enabled (takes into consideration if the signed in user is an admin)</param>
        public fclsValueRange(Parameter param, fclsAPIConfig apiConfig,bool isEnabled)
        {
            // Controls must exist before initView, fillParamDetails and disableControls touch
            // them.
            InitializeComponent();
            fclsApi = apiConfig;
            actualParam = param;
            // Edits go into this copy so that Cancel or the close box can return the passed
            // reference instead.
            currentParam = new Parameter(param);
            // Initialize view with passed field parameters
            Text = "Value-Range : " +param.HeaderText;
            initView();
            fillParamDetails();
            disableControls(isEnabled);
        }

        /// <summary>
        /// Method to set all controls to disabled when accessed is not to be granted (for non-admin users)
        /// </summary>
        private void disableControls(bool isEnabled)
        {
            // When not enabled, Save and Cancel are both disabled, which leaves the title bar
            // close box as the only exit. That path runs the closing handler, which returns the
            // unedited actualParam. Only the controls of the panel initView shows are locked,
            // chosen by the same DisplayControl switch.
            if (!isEnabled)
            {
                btnSave.Enabled = false;
                btnCancel.Enabled = false;

                switch (currentParam.DisplayControl)
                {
                    case GridViewControlType.COMBOBOX:
                        txtCmbDefault.Enabled = false;
                        dgvCmbBox.Enabled = false;
                        btnAdd.Enabled = false;
                        btnDel.Enabled = false;
                        btnUP.Enabled = false;
                        btnDown.Enabled = false;
			break;
                    case GridViewControlType.TEXTBOX:
                        txtDefault.Enabled = false;
                        cmbDataType.Enabled = false;
                        txtLength.Enabled = false;
                        txtMinRange.Enabled = false;
                        txtMaxRange.Enabled = false;
			break;
                    default:
                        txtBoxOtherDef.Enabled = false;
                        break;
                }
                
            }

        }

        /// <summary>
        /// initializes the view according to the control type
        /// </summary>
        private void initView()
        {
            // All three panels start hidden, then exactly one is shown. The form height is 50 plus
            // the visible panel's designed height plus the button strip's height: for TEXTBOX, 50
            // + 161 = 211, plus mainSplitCtr.Panel2.Height.
            pnlCOMBOBOX.Visible = false;
            pnlTEXTBOX.Visible = false;
            pnlDef.Visible = false;
            switch (currentParam.DisplayControl)
            {
                case GridViewControlType.COMBOBOX:
                    pnlCOMBOBOX.Visible = true;
                    this.Height = 50 + pnlCOMBOBOX.Height + mainSplitCtr.Panel2.Height;
                    break;
                case GridViewControlType.TEXTBOX:
                    pnlTEXTBOX.Visible = true;
                    this.Height = 50 + pnlTEXTBOX.Height + mainSplitCtr.Panel2.Height;
                    break;
                default:
                    pnlDef.Visible = true;
                    this.Height = 50 + pnlDef.Height + mainSplitCtr.Panel2.Height;
                    break;
            }
        }
        /// <summary>
        /// Fills the controls with values toed by the parameter
        /// </summary>
        private void fillParamDetails()
        {
            // For COMBOBOX the grid is emptied first, then each DisplayList entry becomes one row,
            // in list order, with display text in column 0 and XML text in column 1. Every entry
            // must be a ComboBoxRange, or the foreach cast throws.
            switch (currentParam.DisplayControl)
            {
                case GridViewControlType.COMBOBOX:
                    txtCmbDefault.Text = currentParam.XmlInnerText;
                    dgvCmbBox.Rows.Clear();
                    int i;
                    foreach (ComboBoxRange prange in currentParam.DisplayList)
                    {
                        i = dgvCmbBox.Rows.Add();
                        dgvCmbBox.Rows[i].Cells[0].Value = prange.displayText;
                        dgvCmbBox.Rows[i].Cells[1].Value = prange.xmlText;
                    }
                    break;

                // The stored Datatype decides which inputs are usable. The loops overwrite the
                // boxes, so with several range entries the last one shows, and an empty list
                // leaves them blank. A string range shows its maxRange as the length.
                case GridViewControlType.TEXTBOX:
                    if (currentParam.Datatype == DataType.INTEGER)
                    {
                        cmbDataType.Text = "Integer";
                        txtLength.Enabled = false;
                        foreach (TextBoxRange prange in currentParam.DisplayList)
                        {
                            txtMinRange.Text = prange.minRange.ToString();
                            txtMaxRange.Text = prange.maxRange.ToString();
                        }
                    }
                    else
                    {
                        cmbDataType.Text = "String";
                        txtMinRange.Enabled= false;
                        txtMaxRange.Enabled = false;
                        foreach (StringRange prange in currentParam.DisplayList)
                        {
                            txtLength.Text = prange.maxRange.ToString();
                        }
                    }
                    txtDefault.Text = currentParam.XmlInnerText;
                    break;
                default:
                    txtBoxOtherDef.Text = currentParam.XmlInnerText;
                    break;
            }
        }
        /// <summary>
        /// Event triggered on save button click
        /// Saves the contents of the grid
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // A failed validation has already shown its message; returning here keeps the form
            // open with nothing written back from the controls.
            if(!validateForm()) return;

            switch (currentParam.DisplayControl)
            {
                case GridViewControlType.COMBOBOX:
                    {
                        // validateForm has already rejected an empty grid and empty cells, so each
                        // cell value below is non-null. The list is rebuilt from the grid in its
                        // on-screen order, so Up/Down reordering is what gets saved.
                        if (dgvCmbBox.Rows.Count > 0)
                        {
                            currentParam.DisplayList.Clear();
                            ComboBoxRange pRange;
                            foreach (DataGridViewRow r in dgvCmbBox.Rows)
                            {
                                pRange = new ComboBoxRange(r.Cells[0].Value.ToString(), r.Cells[1].Value.ToString());
                                currentParam.DisplayList.Add(pRange);
                            }
                            currentParam.XmlInnerText = txtCmbDefault.Text;
                            currentParam.CellValue = currentParam.GetDisplayValue(currentParam.XmlInnerText);
                        }
                        break;
                    }
                case GridViewControlType.TEXTBOX:
                    {
                        // Datatype here is the value cmbDataType_SelectedIndexChanged last set on
                        // the copy, so switching the combo also switches which range type is
                        // stored. Both branches replace the whole list with a single range whose
                        // bounds are parsed as double.
                        if (currentParam.Datatype == DataType.INTEGER)
                        {
                            currentParam.DisplayList.Clear();
                            currentParam.DisplayList.Add(new TextBoxRange(Convert.ToDouble(txtMinRange.Text), Convert.ToDouble(txtMaxRange.Text)));
                        }
                        else
                        {
                            currentParam.DisplayList.Clear();
                            currentParam.DisplayList.Add(new StringRange(Convert.ToDouble(txtLength.Text)));
                        }

                        currentParam.XmlInnerText = txtDefault.Text;
                        break;
                    }
                default:
                    {
                        // For other control types only the default and its display value change;
                        // the range list is left as it was.
                        currentParam.XmlInnerText = txtBoxOtherDef.Text;
                        currentParam.CellValue = currentParam.GetDisplayValue(currentParam.XmlInnerText);
                        break;
                    }
            }
            // Must come before Close. The closing handler also writes actualParam to the parent,
            // so after this line it hands back the edited copy, not the original. Under Mono a
            // modal dialog disposed outright leaves the API configuration window disabled.
            actualParam = currentParam;
            fclsApi.currentParam = actualParam;
            this.Close();
        }
        /// <summary>
        /// Event triggered on add button click
        /// Adds a new row to the grid
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The grid's own new-row line is turned off in the designer, so this button is the
            // only way to add a row. The new row's cells stay null until typed into, and
            // isValidCmbValue rejects them on Save.
            dgvCmbBox.Rows.Add();
        }

        /// <summary>
        /// Event triggered on deletebutton click
        /// Deletes the selected row from the grid
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
 	        // SelectedRows holds only rows selected as whole rows, for example via the row header;
 	        // a selected cell alone leaves it empty and shows the error. With several rows
 	        // selected, only the first in SelectedRows is removed.
 	        if (dgvCmbBox.SelectedRows.Count > 0)
            {
                dgvCmbBox.Rows.RemoveAt(dgvCmbBox.SelectedRows[0].Index);
                dgvCmbBox.ClearSelection();
            }
            else
                MessageBox.Show(Resource.pleaseselectacellorrowtodelete, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Event triggered on up button click
        /// Switches the location of the selected row from its current location to one position upwards
        /// </summary>
        private void btnUP_Click(object sender, EventArgs e)
        {
            // Moves the selection up by swapping cell values with the row above, column by column,
            // rather than moving the row object. For example, with row 2 selected, rows 1 and 2
            // trade their display and XML values and the selection moves to row 1. The top row,
            // index 0, cannot move and shows an error instead.
            if (dgvCmbBox.SelectedRows.Count != 0)
            {
                if (dgvCmbBox.SelectedRows[0].Index != 0)
                {
                    //Switch positions
                    for (int i = 0; i < dgvCmbBox.Columns.Count; i++)
                    {
                        var store = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index - 1].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index - 1].Value = store;
                    }
                    // The index is saved before ClearSelection, after which SelectedRows is empty.
                    int temp = dgvCmbBox.SelectedRows[0].Index;
                    dgvCmbBox.ClearSelection();
                    dgvCmbBox.Rows[temp - 1].Selected = true;
                }
                else
                {
                    MessageBox.Show(Resource.pleaseselectacellorrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                MessageBox.Show(Resource.pleaseselectrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event triggered on down button click
        /// Switches the location of the selected row from its current location to one position downwards
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
 	        // Mirror of btnUP_Click: values are swapped with the row below, and the last row,
 	        // index Rows.Count - 1, cannot move.
 	        if (dgvCmbBox.SelectedRows.Count != 0)
            {
                if (dgvCmbBox.SelectedRows[0].Index != dgvCmbBox.Rows.Count - 1)
                {
                    //Switch positions
                    for (int i = 0; i < dgvCmbBox.Columns.Count; i++)
                    {
                        var store = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index].Value = dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index + 1].Value;
                        dgvCmbBox[i, dgvCmbBox.SelectedRows[0].Index + 1].Value = store;
                    }
                    int temp = dgvCmbBox.SelectedRows[0].Index;
                    dgvCmbBox.ClearSelection();
                    dgvCmbBox.Rows[temp + 1].Selected = true;
                }
                else
                {
                    MessageBox.Show(Resource.pleaseselectacellorrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                MessageBox.Show(Resource.pleaseselectrowtoreorder, Resource.noitemselected, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Event triggered with change of index of the combobox
        /// Displays/hides controls according to the datatype selected
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Integer" and 1 is "String", in the order the designer adds the items;
            // any other index counts as String. The choice is written to the copy's Datatype at
            // once, which is what validation and Save branch on. The inputs of the other type are
            // cleared and disabled, so their old values are not saved with the new type.
            if (cmbDataType.SelectedIndex == 0)
            {
                txtMinRange.Enabled = true;
                txtMaxRange.Enabled = true;
                currentParam.Datatype = DataType.INTEGER;
                txtLength.Clear();
                txtLength.Enabled = false;
            }
            else
            {
                currentParam.Datatype = DataType.STRING;
                txtMinRange.Enabled = false;
                txtMaxRange.Enabled = false;
                txtMinRange.Clear();
                txtMaxRange.Clear();
                txtLength.Enabled = true;
            }
        }

        /// <summary>
        /// Event triggered on cancel button click
        /// Reverts all changes made in the form back to the actual params
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //IF CLICKED CANCEL, GIVE ORIGINAL PARAM BACK
            fclsApi.currentParam = actualParam;
            // Close raises the closing handler, which writes the same original parameter again.
            this.Close();
            return;
        }

        /// <summary>
        /// Runs on every close: after Save it passes the edited copy, and after Cancel or the close
        /// box it passes the parameter given to the constructor.
        /// </summary>
        private void fclsValueRange_FormClosing(object sender, FormClosingEventArgs e)
        {
            fclsApi.currentParam = actualParam;
        }

        /// <summary>
        /// Validates the form according to the type of control
        /// </summary>
        /// <returns>true if form is vakid</returns>
        private bool validateForm()
        {
            // Dispatches on the same DisplayControl as initView, so only the visible panel is
            // checked.
            switch (currentParam.DisplayControl)
            {
                case GridViewControlType.COMBOBOX:
                    return isValidCmbValue();
                case GridViewControlType.TEXTBOX:
                    return isValisTextBoxValue();
                default://OTHER IS NOT FREE TYPED - NO NEED FOR VALIDATION
                    return true;
                   
            }
        }

        /// <summary>
        /// Checks Validity of grid and text boxes
        /// </summary>
        /// <returns>true if its valid</returns>
        private bool isValidCmbValue()
        {
            // Checks run in this order and stop at the first failure, each with its own message:
            // at least one row; no empty display or XML cell; no XML value equal to the
            // parameter's own tags; a default that matches some row's XML value; no repeated
            // display or XML value.
            bool isDefaultPresent=false;
            // Opening and closing tags of the parameter's Key: a Key of Speed gives "<Speed>" and
            // "</Speed>", and an XML value exactly equal to either is refused.
            List<string> tagVals=new List<string>(){"<"+currentParam.Key+">","</"+currentParam.Key+">"};
            //VALIDATE GRID VALUE
            if (dgvCmbBox.RowCount == 0)
            {
                MessageBox.Show(Resource.pleaseenterthecomboboxrange, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            foreach (DataGridViewRow r in dgvCmbBox.Rows)
            {
                if (r.Cells[0].Value == null || string.IsNullOrEmpty(r.Cells[0].Value.ToString()) || r.Cells[1].Value == null || string.IsNullOrEmpty(r.Cells[1].Value.ToString()))
                {
                    MessageBox.Show(Resource.pleaseenteravalidxmldisplayvaluevaluescannotbenulloremptyinthetable, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (!isValidTagName(r.Cells[1].Value.ToString(), tagVals)) return false;//Validates tagname

                // The default must equal a row's XML value exactly, with case and spaces counted;
                // matching only a display value does not count.
                if (r.Cells[1].Value.ToString() == txtCmbDefault.Text)
                {
                    isDefaultPresent = true;
                }
            }

            if (!isDefaultPresent)
            {
                MessageBox.Show(Resource.defaultvaluemustbefromthevaluesmentionedinthexmlvaluesinthetable, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //Checks if there are any multiple sets of comboboxvalues
            foreach (DataGridViewRow r in dgvCmbBox.Rows)
            {
                // Every row matches itself once in the inner loop, so the counter reaches 2 only
                // when another row shares its display or XML value. Example: with rows (Low, 1)
                // and (High, 1), the first row matches itself for 1 and the second row's XML value
                // 1 gives 2, so the form is refused. The first loop already ruled out null cells,
                // so ToString never sees null here.
                int counter = 0;
                foreach (DataGridViewRow r2 in dgvCmbBox.Rows)
                {
                    if (r.Cells[0].Value.ToString() == r2.Cells[0].Value.ToString() || r.Cells[1].Value.ToString() == r2.Cells[1].Value.ToString())
                    {
                        counter++;
                        if (counter == 2)
                        {
                            MessageBox.Show(Resource.multiplesetsofsamecomboboxvaluesarenotallowed, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Checks for the validity of the tagnames
        /// </summary>
        /// <param name="xmlValue">the parameters xmlvalue</param>
        /// <param name="chkList">List of tag names which are not Accepted</param>
        /// <returns></returns>
        private bool isValidTagName(string xmlValue, List<string> chkList)
        {
            // Compares the whole XML value against each forbidden string exactly, showing the
            // message and returning false on the first match; a value that only contains a tag,
            // such as "<Speed>x", passes.
            bool isvalid = true;
            foreach (string s in chkList)
            {
                if (s == xmlValue)
                {
                    MessageBox.Show(Resource.xmlvaluecannotbethesameasparameterxmltagname, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error); ;
                    return false;
                }
            }
            return isvalid;
        }
        /// <summary>
        /// Checks validity of values entered in textboxes
        /// </summary>
        /// <returns>true if its valid</returns>
        private bool isValisTextBoxValue()
        {
            // Branches on the copy's Datatype, which the data type combo keeps current; data types
            // other than INTEGER and STRING pass unchecked.
            bool isValid = true;
            switch (currentParam.Datatype)
            {
                // All three boxes must pass GeneralValidation.IsNumber before they are converted
                // with Convert.ToInt32 and checked for min <= default <= max. With a range of 1 to
                // 10, a default of 5 passes and 11 fails; equal bounds such as 3 to 3 allow only
                // 3.
                case DataType.INTEGER:
                    //CHECKS TO SEE IF VALUES ARE NUMBERS
                    if (!GeneralValidation.IsNumber(txtDefault.Text) || !GeneralValidation.IsNumber(txtMaxRange.Text) || !GeneralValidation.IsNumber(txtMinRange.Text))
                    {
                        MessageBox.Show(Resource.pleaseenteravalidintegernumber, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    //CHECKS TO SEE IF MIN RANGE<=DEFAULT VALUE<=MAX RANGE
                    if (Convert.ToInt32(txtMinRange.Text) > Convert.ToInt32(txtDefault.Text) || Convert.ToInt32(txtDefault.Text) > Convert.ToInt32(txtMaxRange.Text))
                    {
                        MessageBox.Show(Resource.pleaseenteravaliddefaultxmlvaluebetweentherangesspecified, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    break;
                // The length must be numeric, and the default must have between 1 and that many
                // characters. With a length of 5, "abcde" passes, while "" and "abcdef" fail.
                case DataType.STRING:
                    //check to see if length is a valid number
                    if (!GeneralValidation.IsNumber(txtLength.Text))
                    {
                        MessageBox.Show(Resource.pleaseenteravalidintegernumberforstringlength, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    //check to see if default xml value is between 1 and length
                    if (txtDefault.Text.Length < 1 || txtDefault.Text.Length > Convert.ToInt32(txtLength.Text))
                    {
                        MessageBox.Show(Resource.pleaseenteravalidstringindefaultxmlvaluewithlengthbetween1 + txtLength.Text + ".", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Standard designer disposal: components is released only when disposing and non-null, and
        /// the base disposal runs in every case.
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
        /// Builds the control tree. The three detail panels are docked to the top of
        /// mainSplitCtr.Panel1, and the Save and Cancel strip sits in the fixed-size Panel2. It
        /// also wires the button, data type combo and FormClosing handlers that the rest of the
        /// form relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.mainSplitCtr = new System.Windows.Forms.SplitContainer();
            this.pnlDef = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBoxOtherDef = new System.Windows.Forms.TextBox();
            this.pnlTEXTBOX = new System.Windows.Forms.Panel();
            this.grpTextBox = new System.Windows.Forms.GroupBox();
            this.txtboxSplit = new System.Windows.Forms.SplitContainer();
            this.lblDefault = new System.Windows.Forms.Label();
            this.txtDefault = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.txtMinRange = new System.Windows.Forms.TextBox();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.lblHyphen = new System.Windows.Forms.Label();
            this.lblStrLength = new System.Windows.Forms.Label();
            this.txtMaxRange = new System.Windows.Forms.TextBox();
            this.pnlCOMBOBOX = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbBoxSplit = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCmbDefault = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnDel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnUP = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvCmbBox = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colXml = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMain.SuspendLayout();
            this.mainSplitCtr.Panel1.SuspendLayout();
            this.mainSplitCtr.Panel2.SuspendLayout();
            this.mainSplitCtr.SuspendLayout();
            this.pnlDef.SuspendLayout();
            this.pnlTEXTBOX.SuspendLayout();
            this.grpTextBox.SuspendLayout();
            this.txtboxSplit.Panel1.SuspendLayout();
            this.txtboxSplit.Panel2.SuspendLayout();
            this.txtboxSplit.SuspendLayout();
            this.pnlCOMBOBOX.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.cmbBoxSplit.Panel1.SuspendLayout();
            this.cmbBoxSplit.Panel2.SuspendLayout();
            this.cmbBoxSplit.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmbBox)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.FillWeight = 50F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 62;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.FillWeight = 50F;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 62;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.mainSplitCtr);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(408, 521);
            this.pnlMain.TabIndex = 6;
            // 
            // mainSplitCtr
            // 
            this.mainSplitCtr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainSplitCtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitCtr.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplitCtr.IsSplitterFixed = true;
            this.mainSplitCtr.Location = new System.Drawing.Point(0, 0);
            this.mainSplitCtr.Name = "mainSplitCtr";
            this.mainSplitCtr.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitCtr.Panel1
            // 
            this.mainSplitCtr.Panel1.Controls.Add(this.pnlDef);
            this.mainSplitCtr.Panel1.Controls.Add(this.pnlTEXTBOX);
            this.mainSplitCtr.Panel1.Controls.Add(this.pnlCOMBOBOX);
            // 
            // mainSplitCtr.Panel2
            // 
            this.mainSplitCtr.Panel2.Controls.Add(this.pnlBottom);
            this.mainSplitCtr.Size = new System.Drawing.Size(408, 521);
            this.mainSplitCtr.SplitterDistance = 470;
            this.mainSplitCtr.TabIndex = 6;
            // 
            // pnlDef
            // 
            this.pnlDef.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDef.Controls.Add(this.label3);
            this.pnlDef.Controls.Add(this.txtBoxOtherDef);
            this.pnlDef.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDef.Location = new System.Drawing.Point(0, 372);
            this.pnlDef.Name = "pnlDef";
            this.pnlDef.Size = new System.Drawing.Size(406, 37);
            this.pnlDef.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Default XML Value";
            // 
            // txtBoxOtherDef
            // 
            this.txtBoxOtherDef.Location = new System.Drawing.Point(124, 8);
            this.txtBoxOtherDef.Name = "txtBoxOtherDef";
            this.txtBoxOtherDef.Size = new System.Drawing.Size(172, 20);
            this.txtBoxOtherDef.TabIndex = 7;
            // 
            // pnlTEXTBOX
            // 
            this.pnlTEXTBOX.Controls.Add(this.grpTextBox);
            this.pnlTEXTBOX.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTEXTBOX.Location = new System.Drawing.Point(0, 211);
            this.pnlTEXTBOX.Name = "pnlTEXTBOX";
            this.pnlTEXTBOX.Size = new System.Drawing.Size(406, 161);
            this.pnlTEXTBOX.TabIndex = 6;
            // 
            // grpTextBox
            // 
            this.grpTextBox.Controls.Add(this.txtboxSplit);
            this.grpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTextBox.Location = new System.Drawing.Point(0, 0);
            this.grpTextBox.Name = "grpTextBox";
            this.grpTextBox.Size = new System.Drawing.Size(406, 161);
            this.grpTextBox.TabIndex = 0;
            this.grpTextBox.TabStop = false;
            this.grpTextBox.Text = "Text Box Details";
            // 
            // txtboxSplit
            // 
            this.txtboxSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtboxSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtboxSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.txtboxSplit.IsSplitterFixed = true;
            this.txtboxSplit.Location = new System.Drawing.Point(3, 16);
            this.txtboxSplit.Name = "txtboxSplit";
            this.txtboxSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // txtboxSplit.Panel1
            // 
            this.txtboxSplit.Panel1.Controls.Add(this.lblDefault);
            this.txtboxSplit.Panel1.Controls.Add(this.txtDefault);
            // 
            // txtboxSplit.Panel2
            // 
            this.txtboxSplit.Panel2.Controls.Add(this.label1);
            this.txtboxSplit.Panel2.Controls.Add(this.lblRange);
            this.txtboxSplit.Panel2.Controls.Add(this.cmbDataType);
            this.txtboxSplit.Panel2.Controls.Add(this.txtMinRange);
            this.txtboxSplit.Panel2.Controls.Add(this.txtLength);
            this.txtboxSplit.Panel2.Controls.Add(this.lblHyphen);
            this.txtboxSplit.Panel2.Controls.Add(this.lblStrLength);
            this.txtboxSplit.Panel2.Controls.Add(this.txtMaxRange);
            this.txtboxSplit.Size = new System.Drawing.Size(400, 142);
            this.txtboxSplit.SplitterDistance = 32;
            this.txtboxSplit.TabIndex = 10;
            // 
            // lblDefault
            // 
            this.lblDefault.AutoSize = true;
            this.lblDefault.Location = new System.Drawing.Point(15, 7);
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.Size = new System.Drawing.Size(96, 13);
            this.lblDefault.TabIndex = 4;
            this.lblDefault.Text = "Default XML Value";
            // 
            // txtDefault
            // 
            this.txtDefault.Location = new System.Drawing.Point(121, 4);
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.Size = new System.Drawing.Size(172, 20);
            this.txtDefault.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "DataType";
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(15, 78);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(39, 13);
            this.lblRange.TabIndex = 0;
            this.lblRange.Text = "Range";
            // 
            // cmbDataType
            // 
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            "Integer",
            "String"});
            this.cmbDataType.Location = new System.Drawing.Point(92, 14);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(121, 21);
            this.cmbDataType.TabIndex = 8;
            this.cmbDataType.Text = "Integer";
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // txtMinRange
            // 
            this.txtMinRange.Location = new System.Drawing.Point(93, 75);
            this.txtMinRange.Name = "txtMinRange";
            this.txtMinRange.Size = new System.Drawing.Size(100, 20);
            this.txtMinRange.TabIndex = 1;
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(92, 45);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(100, 20);
            this.txtLength.TabIndex = 7;
            // 
            // lblHyphen
            // 
            this.lblHyphen.AutoSize = true;
            this.lblHyphen.Location = new System.Drawing.Point(200, 78);
            this.lblHyphen.Name = "lblHyphen";
            this.lblHyphen.Size = new System.Drawing.Size(10, 13);
            this.lblHyphen.TabIndex = 2;
            this.lblHyphen.Text = "-";
            // 
            // lblStrLength
            // 
            this.lblStrLength.AutoSize = true;
            this.lblStrLength.Location = new System.Drawing.Point(15, 48);
            this.lblStrLength.Name = "lblStrLength";
            this.lblStrLength.Size = new System.Drawing.Size(70, 13);
            this.lblStrLength.TabIndex = 6;
            this.lblStrLength.Text = "String Length";
            // 
            // txtMaxRange
            // 
            this.txtMaxRange.Location = new System.Drawing.Point(215, 75);
            this.txtMaxRange.Name = "txtMaxRange";
            this.txtMaxRange.Size = new System.Drawing.Size(100, 20);
            this.txtMaxRange.TabIndex = 3;
            // 
            // pnlCOMBOBOX
            // 
            this.pnlCOMBOBOX.Controls.Add(this.groupBox2);
            this.pnlCOMBOBOX.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCOMBOBOX.Location = new System.Drawing.Point(0, 0);
            this.pnlCOMBOBOX.Name = "pnlCOMBOBOX";
            this.pnlCOMBOBOX.Size = new System.Drawing.Size(406, 211);
            this.pnlCOMBOBOX.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbBoxSplit);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(406, 211);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Combo Box Details";
            // 
            // cmbBoxSplit
            // 
            this.cmbBoxSplit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmbBoxSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbBoxSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.cmbBoxSplit.IsSplitterFixed = true;
            this.cmbBoxSplit.Location = new System.Drawing.Point(3, 16);
            this.cmbBoxSplit.Name = "cmbBoxSplit";
            this.cmbBoxSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cmbBoxSplit.Panel1
            // 
            this.cmbBoxSplit.Panel1.Controls.Add(this.label2);
            this.cmbBoxSplit.Panel1.Controls.Add(this.txtCmbDefault);
            // 
            // cmbBoxSplit.Panel2
            // 
            this.cmbBoxSplit.Panel2.Controls.Add(this.groupBox4);
            this.cmbBoxSplit.Panel2.Controls.Add(this.groupBox3);
            this.cmbBoxSplit.Size = new System.Drawing.Size(400, 192);
            this.cmbBoxSplit.SplitterDistance = 31;
            this.cmbBoxSplit.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Default XML Value";
            // 
            // txtCmbDefault
            // 
            this.txtCmbDefault.Location = new System.Drawing.Point(121, 4);
            this.txtCmbDefault.Name = "txtCmbDefault";
            this.txtCmbDefault.Size = new System.Drawing.Size(172, 20);
            this.txtCmbDefault.TabIndex = 7;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox4.Controls.Add(this.btnDel);
            this.groupBox4.Controls.Add(this.btnAdd);
            this.groupBox4.Controls.Add(this.btnUP);
            this.groupBox4.Controls.Add(this.btnDown);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox4.Location = new System.Drawing.Point(323, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(73, 155);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(6, 48);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(63, 30);
            this.btnDel.TabIndex = 5;
            this.btnDel.Values.Text = "Del(-)";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 16);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(63, 30);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Values.Text = "Add(+)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUP
            // 
            this.btnUP.Location = new System.Drawing.Point(6, 81);
            this.btnUP.Name = "btnUP";
            this.btnUP.Size = new System.Drawing.Size(63, 30);
            this.btnUP.TabIndex = 3;
            this.btnUP.Values.Text = "Up(↑)";
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(6, 114);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(63, 30);
            this.btnDown.TabIndex = 2;
            this.btnDown.Values.Text = "Down(↓)";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvCmbBox);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(323, 155);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // dgvCmbBox
            // 
            this.dgvCmbBox.AllowUserToAddRows = false;
            this.dgvCmbBox.AllowUserToDeleteRows = false;
            this.dgvCmbBox.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCmbBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCmbBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDisplay,
            this.colXml});
            this.dgvCmbBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCmbBox.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCmbBox.Location = new System.Drawing.Point(3, 16);
            this.dgvCmbBox.Name = "dgvCmbBox";
            this.dgvCmbBox.Size = new System.Drawing.Size(317, 136);
            this.dgvCmbBox.TabIndex = 0;
            // 
            // colDisplay
            // 
            this.colDisplay.HeaderText = "Display Value";
            this.colDisplay.Name = "colDisplay";
            // 
            // colXml
            // 
            this.colXml.HeaderText = "XML Value";
            this.colXml.Name = "colXml";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.groupBox1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(406, 45);
            this.pnlBottom.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(406, 45);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(317, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(229, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 0;
            this.btnSave.Values.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Display Value";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 137;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "XML Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 137;
            // 
            // fclsValueRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(408, 521);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsValueRange";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Value-Range ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsValueRange_FormClosing);
            this.pnlMain.ResumeLayout(false);
            this.mainSplitCtr.Panel1.ResumeLayout(false);
            this.mainSplitCtr.Panel2.ResumeLayout(false);
            this.mainSplitCtr.ResumeLayout(false);
            this.pnlDef.ResumeLayout(false);
            this.pnlDef.PerformLayout();
            this.pnlTEXTBOX.ResumeLayout(false);
            this.grpTextBox.ResumeLayout(false);
            this.txtboxSplit.Panel1.ResumeLayout(false);
            this.txtboxSplit.Panel1.PerformLayout();
            this.txtboxSplit.Panel2.ResumeLayout(false);
            this.txtboxSplit.Panel2.PerformLayout();
            this.txtboxSplit.ResumeLayout(false);
            this.pnlCOMBOBOX.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.cmbBoxSplit.Panel1.ResumeLayout(false);
            this.cmbBoxSplit.Panel1.PerformLayout();
            this.cmbBoxSplit.Panel2.ResumeLayout(false);
            this.cmbBoxSplit.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCmbBox)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
