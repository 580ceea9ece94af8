/*
 * Shows a dialog that edits the logic-profile parameters of one configuration row in a grid and
 * writes accepted values back into that row. The constructor keeps only the parameters whose keys
 * are logic profile column names and hands them to dgvParamFns to fill the grid. Several grid
 * events lead, under different conditions, into ModifyLogicParameter, which validates the edited
 * text, stores it through Row.ModifyParameter and refreshes dependent rows. Text-style cells
 * commit on cell leave or end edit, and combo boxes commit on selection commit or row leave.
 * cellEdit tracks whether the editing control changed between EditingControlShowing and a commit.
 * Save re-validates every row and checks NAME against names already in use before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public class fclsIEC61850ClientLogicSettings : Form
    {
        #region "Data Memebers"
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView dgvLogicParams;
       /// <summary>
       /// The row being edited, taken from the constructor argument. Every accepted edit is written
       /// into this object through ModifyParameter.
       /// </summary>
       private Row row = null;
        /// <summary>
        /// Watches the active editing control. IsDirty tells CellLeave and RowLeave whether the
        /// user changed it, and Applied clears that state after CellLeave has committed.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();
        /// <summary>
        /// Holds the subset of the row's parameters shown in the grid, keyed by Parameter.Key.
        /// Hashtable.Add throws if two parameters share a key.
        /// </summary>
        Hashtable logicParams = new Hashtable();
        private System.ComponentModel.IContainer components = null;
        #endregion "Data Memebers"

        #region "Constructor"

        public fclsIEC61850ClientLogicSettings(ref Row modifyRow)
        {
            InitializeComponent();

            row = modifyRow;

            // A parameter is kept only if its key appears in the logic profile column names, so
            // other parameters of the row never reach the grid.
            foreach (Parameter param in row.Parameters.Values)
            {
                if (Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                {
                    logicParams.Add(param.Key, param);
                }
            }
            // The handlers below cast each grid row's Tag to Parameter, so they depend on this
            // call storing the row's Parameter in the Tag.
            dgvParamFns.DisplayParametersforLogic(dgvLogicParams, logicParams, 0, true);
        }

        #endregion "Constructor"

        #region DataGridView Event Helpers

        /// <summary>
        /// To handle the data error when incorrect data has been entered in the cells
        /// </summary>
        private void dgvLogicParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // Setting Cancel stops the grid's default error dialog, and the cell is blanked so
                // the value that failed conversion does not stay displayed.
                e.Cancel = true;
                dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = String.Empty;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// To handle the CellEnd edit when cell value is changed to a valid value. To the value in the xml file.
        /// </summary>
        private void dgvLogicParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // This only acts when the current cell is in the last grid row. For example, with
                // 5 rows that is row index 4; edits in other rows commit through CellLeave.
                if (dgvLogicParams.CurrentCell.RowIndex == (dgvLogicParams.RowCount - 1)) //since rows are being added dynamically, the validations on the same row should be handled inside else
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    // Combo boxes are skipped because they commit through SelectionChangeCommitted
                    // or RowLeave. The call is also skipped while the grid still reports the cell
                    // as dirty.
                    if ((param.DisplayControl != GridViewControlType.COMBOBOX)
                         && (dgvLogicParams.IsCurrentCellDirty != true))
                    {
                        ModifyLogicParameter();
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
        /// To handle the Rowleave event, by validating the textbox parameters which have only the cellend handling.
        /// This has to be done for cases other than rows with datasources like combobox which has its own handling.
        /// </summary>
        private void dgvLogicParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only enabled combo box rows commit here, as a fallback when the user leaves the
                // row without a selection commit. Text cells are handled by CellLeave.
                if (cellEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        ModifyLogicParameter();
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
        /// To handle the cell leave event, by validating for all cells other than dgv with datasources which has its own event for validating.
        /// </summary>
        private void dgvLogicParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    // Any non-combo cell changed in its editing control is committed as focus
                    // leaves it.
                    if (param.DisplayControl != GridViewControlType.COMBOBOX)
                    {
                        ModifyLogicParameter();
                        // The dirty state is cleared so that a later leave of the same control
                        // does not apply the value again.
                        cellEdit.Applied();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        private void dgvLogicParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                cellEdit.Watch(e.Control);
                // The handler is removed before it is added because the grid reuses its combo
                // editing control. Without the removal, every later edit would stack one more
                // handler and run ModifyLogicParameter several times.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {

            try
            {
                // Only commits made in this form's grid are applied.
                if (((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.Name == "dgvLogicParams")
                    ModifyLogicParameter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }

        }
        #endregion DataGridview Event Helpers

        #region Validations

        /// <summary>
        /// To modify the logic parameter and to apply validation for the logic base element
        /// </summary>
        private void ModifyLogicParameter()
        {
            // Works on the current cell and reads EditedFormattedValue, so it sees text that has
            // not yet been committed to the cell. GetXmlValue turns the displayed text into the
            // stored form.
            Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
            string xmlValue = param.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));

            // If validation fails, the edit is cancelled, the cell returns to its previous value
            // and the row is left unchanged.
            if (!dgvParamFns.ValidateParam(row.Elementkey, param, xmlValue))
            {
                dgvLogicParams.CancelEdit();
            }
            else
            {
                // For a range-checked integer box, the text is normalized through Int64; for
                // example "007" becomes "7". Text that does not parse as an Int64 throws here, and
                // the calling event handler shows the message.
                if ((param.DisplayControl == GridViewControlType.INTTEXTBOX) && (param.DisplayList.Count > 0) && (param.DisplayList[0] is GlobalData.TextBoxRange))
                {
                    xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                    // The edit is ended before the cell value is assigned, so the normalized text
                    // replaces what the editing control held.
                    dgvLogicParams.EndEdit();
                    dgvLogicParams.CurrentCell.Value = xmlValue;
                }
                if ((param.DisplayControl == GridViewControlType.FLOATTEXTBOX) && (param.DisplayList.Count > 0) && (param.DisplayList[0] is GlobalData.TextBoxRange))
                {
                    // Convert.ToString of a string gives back the same text, so for float boxes
                    // this block only ends the edit and writes the value back unchanged.
                    xmlValue = Convert.ToString(xmlValue);
                    dgvLogicParams.EndEdit();
                    dgvLogicParams.CurrentCell.Value = xmlValue;
                }


                List<Parameter> modifyParamlist = new List<Parameter>();
                // ModifyParameter reports in modifyParamlist the other parameters changed by this
                // edit. On success the cell shows the parameter's display value and those
                // dependent rows are refreshed. On failure the cell is reset to the stored display
                // value and the edit is cancelled.
                if (row.ModifyParameter(param, xmlValue, out modifyParamlist, UpdateType.INSERT))
                {
                    dgvLogicParams.CurrentCell.Value = param.CellValue;
                    dgvParamFns.ModifyDependencyParameters(dgvLogicParams, modifyParamlist);
                
                }
                else
                {
                    dgvLogicParams.CurrentCell.Value = param.CellValue;
                    dgvLogicParams.CancelEdit();
                }
            }
        }
        /// <summary>
        /// To perform validation for all the empty cells , as this is logic base element , so all empty cells 
        /// should be configured for saving the values in the xml.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvLogicParams != null)
            {
                foreach (DataGridViewRow ParamRow in dgvLogicParams.Rows)
                {
                    Parameter param = (Parameter)ParamRow.Tag;
                    // Reads the committed Value of the colParamValue column, not the in-progress
                    // edit.
                    string xmlValue = param.GetXmlValue(Convert.ToString(ParamRow.Cells["colParamValue"].Value));

                    // The NAME row is first checked for clashes with names already configured. The
                    // first failing row ends the click and leaves the dialog open without a
                    // result.
                    if (param.Key == "NAME")
                    {
                        if (!validateLogicName(xmlValue))
                        {
                            return;
                        }
                    }
                    // Read-only cells are skipped by validation, so only editable parameters can
                    // block saving.
                    if (!ParamRow.Cells["colParamValue"].ReadOnly)
                    {
                        if (!dgvParamFns.ValidateParam(row.Elementkey, param, xmlValue))
                        {
                            return;
                        }
                    }
                }
            }
            // Setting DialogResult on a modal form closes it, and the caller sees OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// To show the help for the clicked context menu item
        /// </summary>
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem MenuItem = (MenuItem)(sender);

                if (MenuItem.Tag != null)
                {
                    // The Tag holds the HelpMapIds value set when the menu was built in MouseDown.
                    EasyConnectHelp.ShowHelp((HelpMapIds)MenuItem.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To implement the logic to change and open the context menu for the configuration in client profile
        /// </summary>
        private void dgvLogicParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTest = dgvLogicParams.HitTest(e.X, e.Y);
                //Open the contextmenu about the info of the Celll only when Right click happens on name column
                if (e.Button == MouseButtons.Right && (hitTest.RowIndex > -1) && hitTest.ColumnIndex == 0)
                {

                    //handling help for client profile
                    HelpMapIds helpMapId = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("LogicEngineMaster"), row.ElementType);

                    // A new one-item Help menu is built on each right click, but only when a help
                    // id exists for this element type.
                    if (helpMapId != HelpMapIds.NULL)
                    {
                        ContextMenu contextMenu = new ContextMenu();

                        MenuItem MenuItem = new MenuItem("Help", helpMenuItem_OnClick);
                        MenuItem.Tag = helpMapId;
                        contextMenu.MenuItems.Add(MenuItem);
                        contextMenu.Show(dgvLogicParams, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To invoke the Configure Names of Registers option in this form
        /// </summary>
        private void dgvLogicParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 1 holds the values. Clicking a LOGICNAME cell opens the name dialog, but
                // nothing happens if the cell is disabled or the configuration is not editable.
                if ((e.RowIndex > -1) && (e.ColumnIndex == 1))
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[e.RowIndex].Tag;
                    if (!param.IsCellEnabled) return;

                    if (ApplicationData.isConfEditable)
                    {
                        if (param.DisplayControl == GridViewControlType.LOGICNAME)
                        {
                            // The Converter is found four parents above the row, with the same
                            // cast that validateLogicName uses.
                            fclsConfigLogicNames frmconfigRegNames = new fclsConfigLogicNames(row, (Converter)(row.Parent.Parent.Parent.Parent), param.XmlInnerText, row.RowNumber);
                            if (frmconfigRegNames.ShowDialog() == DialogResult.OK)
                            {
                                List<Parameter> modifyParamlist = new List<Parameter>();
                                // When the row has an element key, the change goes through the
                                // ConfigurationController. Otherwise it is applied to the row
                                // directly. Both paths use MODIFY, and the cell then shows the
                                // parameter's new display value.
                                if (row.Elementkey != null)
                                {
                                    //configuration

                                    ConfigurationController.Instance().ModifyParameter(row.Elementkey, param, frmconfigRegNames.name, out modifyParamlist, UpdateType.MODIFY);

                                }
                                else
                                {
                                    //dcconfig
                                    row.ModifyParameter(param, frmconfigRegNames.name, out modifyParamlist, UpdateType.MODIFY);
                                }

                                dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;

                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// To validate if the name is configured already.
        /// </summary>
        /// <param name="xmlValue"></param>
        /// <returns></returns>
        private bool validateLogicName(string xmlValue)
        {
            // A null or empty name passes without any lookup.
            if (!String.IsNullOrEmpty(xmlValue))
            {
                List<string> logicVariableNameList = new List<string>();

                if (row != null)
                {
                    ConfigurationController configController = ConfigurationController.Instance();
                    Converter c = (Converter)row.Parent.Parent.Parent.Parent;
                    c.getLogicVariableNameList(row, ref logicVariableNameList);
                }
                

                // The value may hold several names separated by ':'. For example, "A:B" checks A
                // and then B, and the first one found among the names already configured shows a
                // warning and returns false.
                string[] assignTo = xmlValue.Split(':');

                foreach (string assign in assignTo)
                {
                    foreach (string var in logicVariableNameList)
                    {
                        if (assign == var)
                        {
                            MessageBox.Show(Resource.thename + " '" + assign + "' " + Resource.hasalreadybeenconfiguredinthedevicepleasereconfigurethename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before letting the base form release its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Validations

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsIEC61850ClientLogicSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvLogicParams = new System.Windows.Forms.DataGridView();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicParams)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AccessibleDescription = null;
            this.pnlButtons.AccessibleName = null;
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.BackgroundImage = null;
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Font = null;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dgvLogicParams
            // 
            this.dgvLogicParams.AccessibleDescription = null;
            this.dgvLogicParams.AccessibleName = null;
            this.dgvLogicParams.AllowUserToAddRows = false;
            this.dgvLogicParams.AllowUserToDeleteRows = false;
            this.dgvLogicParams.AllowUserToOrderColumns = true;
            this.dgvLogicParams.AllowUserToResizeColumns = false;
            this.dgvLogicParams.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvLogicParams, "dgvLogicParams");
            this.dgvLogicParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLogicParams.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvLogicParams.BackgroundImage = null;
            this.dgvLogicParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLogicParams.ColumnHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLogicParams.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLogicParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvLogicParams.Font = null;
            this.dgvLogicParams.Name = "dgvLogicParams";
            this.dgvLogicParams.RowHeadersVisible = false;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvLogicParams.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLogicParams.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvLogicParams_MouseDown);
            this.dgvLogicParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellLeave);
            this.dgvLogicParams.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_RowLeave);
            this.dgvLogicParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellEndEdit);
            this.dgvLogicParams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLogicParams_CellClick);
            this.dgvLogicParams.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvLogicParams_EditingControlShowing);
            this.dgvLogicParams.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLogicParams_DataError);
            // 
            // fclsIEC61850ClientLogicSettings
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvLogicParams);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Font = null;
            this.Icon = null;
            this.Name = "fclsIEC61850ClientLogicSettings";
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLogicParams)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
