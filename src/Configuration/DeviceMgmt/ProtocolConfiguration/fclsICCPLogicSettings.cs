/*
 * Shows the logic-profile parameters of one Row in a grid and writes each edit back into that row.
 * The constructor picks the row's parameters whose keys are logic profile columns and has the grid
 * built from them. Edits reach ModifyLogicParameter from different grid events depending on the
 * control type. Combo boxes commit on selection change or on row leave. Other controls commit on
 * cell leave, or on end of edit in the last row. Save re-validates every editable row and sets
 * DialogResult only when all of them pass. Right-clicking the first column offers help, and
 * clicking a logic-name value opens a separate naming dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsICCPLogicSettings : Form
    {
        /// <summary>
        /// The row being edited. Validation uses its Elementkey, and accepted values are written
        /// through its ModifyParameter, so changes land on the object the caller passed in.
        /// </summary>
        private Row row = null;
        /// <summary>
        /// Logic parameters keyed by Parameter.Key. It is filled once in the constructor and used
        /// only to build the grid.
        /// </summary>
        private Hashtable logicParams = new Hashtable();
        /// <summary>
        /// Tracks whether the active editing control changed. Watch starts tracking when an editor
        /// is shown, IsDirty gates the leave handlers, and Applied is called after a cell-leave
        /// commit.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();

        public fclsICCPLogicSettings(ref Row modifyRow)
        {
            InitializeComponent();
            this.row = modifyRow;
            // Hashtable.Add throws ArgumentException if two parameters share a Key, so keys among
            // the filtered parameters must be unique.
            foreach (Parameter tempParam in row.Parameters.Values)
            {
                if (Constants.getLogicProfileColumnNames().ContainsKey(tempParam.Key))
                {
                    logicParams.Add(tempParam.Key, tempParam);
                }
            }
            // The handlers below cast each grid row's Tag to Parameter, so the rows built here
            // must carry their Parameter in Tag.
            dgvParamFns.DisplayParametersforLogic(dgvLogicParams, logicParams, 0, true);
        }

        private void dgvLogicParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // Setting Cancel suppresses the grid's default error dialog. The offending cell is
                // then blanked, and any failure while doing so is swallowed.
                e.Cancel = true;
                dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
            }
            catch (Exception) { }
        }

        private void dgvLogicParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Limited to the last row and to non-combo cells that are no longer dirty. Combo
                // cells are committed by the selection and row-leave paths instead.
                if (dgvLogicParams.CurrentCell.RowIndex == dgvLogicParams.RowCount - 1)
                {
                    Parameter param = ((Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag);
                    if (param.DisplayControl != GridViewControlType.COMBOBOX && dgvLogicParams.IsCurrentCellDirty == false)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the pending edit is discarded, so the cell
                // falls back to its last committed value.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvLogicParams.CancelEdit();
            }
        }

        private void dgvLogicParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row leave commits only enabled combo cells. Cell leave handles the other control
                // types, so each change is applied from one leave path.
                if (cellEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = ((Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag);
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvLogicParams.CancelEdit();
            }
        }

        private void dgvLogicParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = ((Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag);
                    if (param.DisplayControl != GridViewControlType.COMBOBOX)
                    {
                        ModifyLogicParameter();
                        // Resets dirty tracking so a later leave event does not apply the same
                        // change again.
                        cellEdit.Applied();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvLogicParams.CancelEdit();

            }
        }

        private void dgvLogicParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The grid reuses its editing controls, so the handler is removed before being
                // added. Without that, each time the editor is shown another subscription would
                // pile up, and one selection would run ModifyLogicParameter several times.
                cellEdit.Watch(e.Control);
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(this.dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(this.dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Applies the change only when the combo belongs to this grid.
                if (((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.Name == "dgvLogicParams")
                    ModifyLogicParameter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvLogicParams.CancelEdit();
            }
        }

        private void ModifyLogicParameter()
        {
            // Reads EditedFormattedValue, which is the uncommitted text in the editor, and
            // converts it to the parameter's XML form before validating it.
            Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
            string xmlValue = param.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));

            // An invalid value cancels the edit and leaves the row unmodified.
            if (!dgvParamFns.ValidateParam(row.Elementkey, param, xmlValue))
            {
                dgvLogicParams.CancelEdit();
                return;
            }
            if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                // Integer range text boxes are normalised by a round trip through Int64; for
                // example "007" becomes "7". EndEdit commits the editor before the cell value is
                // overwritten.
                xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                dgvLogicParams.EndEdit();
                dgvLogicParams.CurrentCell.Value = xmlValue;
            }           
            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                xmlValue = Convert.ToString(xmlValue);
                dgvLogicParams.EndEdit();
                dgvLogicParams.CurrentCell.Value = xmlValue;
            }
            List<Parameter> parentParameters = new List<Parameter>();
            // The row applies the value as an INSERT update. The parameters it reports through
            // parentParameters are then passed with the grid to ModifyDependencyParameters.
            if (row.ModifyParameter(param, xmlValue, out parentParameters, UpdateType.INSERT))
            {
                dgvLogicParams.CurrentCell.Value = param.CellValue;
                dgvParamFns.ModifyDependencyParameters(dgvLogicParams, parentParameters);
            }
            else
            {
                // If the row rejects the value, the cell is reset to the parameter's current
                // CellValue and the edit is cancelled.
                dgvLogicParams.CurrentCell.Value = param.CellValue;
                dgvLogicParams.CancelEdit();
                return;
            }
        }
      

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvLogicParams != null)
            {
                // The loop variable shadows the row field, which is why the validation below uses
                // this.row.
                foreach (DataGridViewRow row in dgvLogicParams.Rows)
                {
                    Parameter tempParam = (Parameter)row.Tag;
                    // Uses the committed cell Value, not the edited text, so this relies on the
                    // leave handlers having committed every change.
                    string xmlValue = tempParam.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));
                    // Only the NAME parameter gets the duplicate-name check, and a failure there
                    // stops the save.
                    if (tempParam.Key == "NAME")
                    {
                        if (!validateLogicName(xmlValue))
                        {
                            return;
                        }
                    }
                    // Read-only cells are not validated. The first failure returns without setting
                    // DialogResult, so the dialog stays open.
                    if (!row.Cells["colParamValue"].ReadOnly &&
                    !dgvParamFns.ValidateParam(this.row.Elementkey, tempParam, xmlValue))
                    {
                        return;
                    }
                }
            }
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                // The Tag holds the HelpMapIds value stored when the menu was built in the
                // mouse-down handler.
                MenuItem menuItem = (MenuItem)sender;
                if (menuItem.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)menuItem.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void dgvLogicParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTest = dgvLogicParams.HitTest(e.X, e.Y);
                // Only a right-click on a data row in column 0 is handled. The help id comes from
                // the LogicEngineMaster protocol and the row's ElementType, and the menu appears
                // only when that id is not NULL.
                if (e.Button == MouseButtons.Right && hitTest.RowIndex > -1 && hitTest.ColumnIndex == 0)
                {
                    HelpMapIds id = EasyConnectHelp.GetHelpMapId(ProtocolList.getProtocol("LogicEngineMaster"), row.ElementType);
                    
                    if (id != HelpMapIds.NULL)
                    {
                        ContextMenu documentMenu = new ContextMenu();
                        MenuItem menuItem = new MenuItem("Help", this.helpMenuItem_OnClick);
                        menuItem.Tag = id;
                        documentMenu.MenuItems.Add(menuItem);
                        documentMenu.Show(dgvLogicParams, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void dgvLogicParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only clicks on column 1 in data rows are handled. Disabled cells are ignored,
                // and nothing opens unless the configuration is editable.
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    Parameter paramValue = (Parameter)dgvLogicParams.Rows[e.RowIndex].Tag;
                    if (!paramValue.IsCellEnabled)
                        return;
                    if (ApplicationData.isConfEditable)
                    {
                        if (paramValue.DisplayControl == GridViewControlType.LOGICNAME)
                        {
                            // The row's fourth-level ancestor must be a Converter. Otherwise the
                            // cast throws, and the handler below reports the error.
                            fclsConfigLogicNames LogicName = new fclsConfigLogicNames(row, (Converter)row.Parent.Parent.Parent.Parent, paramValue.XmlInnerText, row.RowNumber);
                            if (LogicName.ShowDialog() == DialogResult.OK)
                            {
                                List<Parameter> listParamUpdate = new List<Parameter>();
                                // A row with an Elementkey is changed through
                                // ConfigurationController, and one without is changed directly.
                                // Either way the change is a MODIFY update, not the INSERT used
                                // for grid edits.
                                if (row.Elementkey != null)
                                {
                                    ConfigurationController.Instance().ModifyParameter(row.Elementkey, paramValue, LogicName.name, out listParamUpdate, UpdateType.MODIFY);
                                }
                                else
                                {
                                    row.ModifyParameter(paramValue, LogicName.name, out listParamUpdate, UpdateType.MODIFY);
                                }
                                dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = paramValue.CellValue;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private bool validateLogicName(string xmlValue)
        {
            // A null or empty value passes without any check.
            if (!string.IsNullOrEmpty(xmlValue))
            {
                List<string> variableNames = new List<string>();
                if (row != null)
                {
                    ConfigurationController cc = ConfigurationController.Instance();
                    Converter converter = (Converter)row.Parent.Parent.Parent.Parent;
                    // Collects the logic variable names the converter holds for this row. If row
                    // is null the list stays empty and every name passes.
                    converter.getLogicVariableNameList(row, ref variableNames);
                }
                // The value may hold several names separated by colons, and each one is compared
                // exactly, case-sensitively, against the existing names. For example, "A:B" with
                // existing name "B" shows the message for "B" and returns false.
                string[] newNames = xmlValue.Split(':');
                foreach (string tempNames in newNames)
                {
                    foreach (string exisitingName in variableNames)
                    {
                        if (tempNames == exisitingName)
                        {
                            MessageBox.Show(Resource.thename + tempNames + Resource.hasalreadybeenconfiguredinthedevicepleasereconfigurethename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }

                    }
                }
            }
            return true;
        }
    }
}
