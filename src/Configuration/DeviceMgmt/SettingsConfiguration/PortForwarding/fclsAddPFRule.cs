/*
 * Edits the parameters of one port-forwarding rule object in a two-column grid and writes each
 * change through to the configuration layer. The constructor keeps a copy of the starting
 * parameter values, then fills the grid, and every row's Tag holds its Parameter, which all the
 * handlers read back. Grid events send edits into ModifyParameter, which validates the value,
 * rejects a listen port already used by a sibling rule with the same protocol, and applies it
 * through the ConfigurationController. OK re-checks the listen port before closing. Cancel, or
 * closing without a successful OK, writes the saved values back through the DeviceController.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Web;

using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;



namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding
{
    public partial class fclsAddPFRule : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Set only by btnOk_Click after validation passes; fclsAddPFRule_FormClosing reads it to
        /// decide whether to revert, so it must be set before DialogResult closes the form.
        /// </summary>
        bool isModify = false;

        /// <summary>
        /// Element key of the edited rule; it is passed to every ConfigurationController call and
        /// compared against sibling keys in checkForListenPort.
        /// </summary>
        string elementKey;

        Hashtable parameters;

        ConfigurationController configCtrl;

        GenericObject parentObj;

        GenericObject genObj;

        /// <summary>
        /// Starting parameter values keyed by Parameter.Key, taken before any grid edit;
        /// revertToOldObject compares XmlInnerText against these.
        /// </summary>
        Hashtable oldParams;

        /// <summary>
        /// DeviceController for the device that owns this rule; only revertToOldObject writes
        /// through it, while edits go through configCtrl.
        /// </summary>
        DeviceController devCtlr;

        /// <summary>
        /// Tracks whether the open editing control's content changed: Watch is called when an
        /// editor opens, and IsDirty gates CellLeave and CellValueChanged.
        /// </summary>
        GridCellEdit cellEdit = new GridCellEdit();

        public fclsAddPFRule(GenericObject pfObj, string title)
        {
            genObj = pfObj;
            oldParams = new Hashtable();

            // Each parameter is stored under its Key; Hashtable.Add throws if two parameters share
            // a key, which would abort building the form.
            foreach (Parameter param in pfObj.Parameters.Values)
            {
                Parameter clonedParam = new Parameter(param);

                oldParams.Add(clonedParam.Key, clonedParam);
            }

            elementKey = pfObj.Elementkey;

            //Get reference to config cotroller
            configCtrl = ConfigurationController.Instance();


            // The device id is derived from the rule's element key, and it picks the
            // DeviceController used for reverting.
            string deviceKey = KeyGenerator.GetDeviceID(pfObj.Elementkey);

            // get reference ti the DeviceController to update parameters in device session
            devCtlr = configCtrl.GetDeviceController(deviceKey);

            parentObj = pfObj.Parent;

            // Must come before DisplayParameters, because dgvParameters is created here.
            InitializeComponent();

            // Mono makes the form's binding context on its first read, which the first edit of a
            // combo cell does; the grid then rebinds, its edit ends and the cell stands blank.
            this.BindingContext = new BindingContext();

            // For example, a title of "Modify" gives the caption "Modify Rule".
            this.Text = title + " Rule";

            DisplayParameters(dgvParameters, genObj.Parameters);

        }

        /// <summary>
        /// Rows are added in RowColIndex order: the outer loop walks 0 to Count-1 and the inner
        /// loop scans every parameter for that index, so a parameter whose index is outside that
        /// range is never shown, and two parameters sharing an index give two rows. The parameter
        /// named parameters hides the field of the same name.
        /// </summary>
        public void DisplayParameters(DataGridView dgvParam, Hashtable parameters)
        {
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();

            dgvParam.Columns.Add("colParameters", "Parameters");
            dgvParam.Columns["colParameters"].ReadOnly = true;
            dgvParam.Columns.Add("colValue", "Value");

            for (int rowIndex = 0; rowIndex < parameters.Count; rowIndex++)
            {

                foreach (Parameter param in parameters.Values)
                {
                    if (param.RowColIndex == rowIndex)
                    {

                        int Index = dgvParam.Rows.Add();
                        dgvParam.Rows[Index].Tag = param;
                        dgvParam.Rows[Index].Cells["colParameters"].Value = param.HeaderText;

                        // Heading rows get only the header text and the helper's heading format;
                        // their value cell is not filled and not enabled or disabled.
                        if (param.IsHeading)
                        {                           
                            dgvParamFns.displayHeadingRow(dgvParam, param);
                            continue;
                        }

                        // Combo cells list each range's display text and start at CellValue; if
                        // that value is not in the list, the grid raises DataError, which blanks
                        // the cell. Control types not handled here or in the text branch leave the
                        // value cell empty.
                        if (param.DisplayControl == GridViewControlType.COMBOBOX)
                        {
                            DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();

                            foreach (ComboBoxRange cmb_tag in param.DisplayList)
                            {
                                cmb.Items.Add(cmb_tag.displayText);
                            }
                            cmb.Value = param.CellValue;

                            dgvParam.Rows[Index].Cells["colValue"] = cmb;
                        }
                        else if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                            param.DisplayControl == GridViewControlType.PHONENUMBER ||
                            param.DisplayControl == GridViewControlType.TEXTBOX)
                        {
                            dgvParam.Rows[Index].Cells["colValue"].Value = param.CellValue;

                        }
                        // EnableOrDisableCell finds the row by RowColIndex, not by Index, so the
                        // two match only while every index from 0 upward has exactly one
                        // parameter.
                        EnableOrDisableCell(dgvParam, param);
                    }
                }
            }
        }

        // Cell in GridView: Marking as Enabled/Disabled
        public void EnableOrDisableCell(DataGridView dgvParam, Parameter param)
        {
            // Selection colour is set equal to the back colour so a selected cell keeps its
            // enabled or disabled look; read-only stops edits on disabled cells.
            if (param.IsCellEnabled)
            {
                dgvParam.Rows[param.RowColIndex].Cells["colValue"].ReadOnly = false;
                dgvParam.Rows[param.RowColIndex].Cells["colValue"].Style.BackColor = SystemColors.Window;
                dgvParam.Rows[param.RowColIndex].Cells["colValue"].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                dgvParam.Rows[param.RowColIndex].Cells["colValue"].ReadOnly = true;
                dgvParam.Rows[param.RowColIndex].Cells["colValue"].Style.BackColor = Color.LightGray;
                dgvParam.Rows[param.RowColIndex].Cells["colValue"].Style.SelectionBackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Reads the current cell's edited text, converts it to its XML form, checks it, and
        /// applies it only when isCalledModifyParameter is true; with false, as CellLeave passes,
        /// it only validates and normalises. Interdependent parameters are still processed at the
        /// end, whether or not anything was applied.
        /// </summary>
        private void ModifyParameter(bool isCalledModifyParameter)
        {
            Parameter gridParam = (Parameter)(dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag);
                       
            string xmlValue = gridParam.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));
            // The new port is checked together with the protocol value held in the grid's TRANTYPE
            // row.
            if (gridParam.Key == "LISTENPORT")
            {
                if (!checkForListenPort(xmlValue, getParamVal()))
                {
                    dgvParameters.CancelEdit();
                    return;
                }
            }

            //validate the cell value before modifying the parameter.
            if (!dgvParamFns.ValidateParam(elementKey, gridParam, xmlValue))
            {
                dgvParameters.CancelEdit();
                return;
            }

            // Numeric text boxes are normalised by going through Int64, so "0080" becomes "80";
            // non-numeric text throws here, and the calling handler shows the message and cancels
            // the edit.
            if (gridParam.DisplayControl == GridViewControlType.TEXTBOX
                && (gridParam.DisplayList.Count > 0 && gridParam.DisplayList[0] is TextBoxRange))
            {
                xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));

                // The edit is ended first so the normalised value written into the cell is not
                // overwritten by the editor text.
                dgvParameters.EndEdit();
                dgvParameters.CurrentCell.Value = xmlValue;
            }

            List<Parameter> changedParams;
            if (isCalledModifyParameter == true)
            {                
                changedParams = new List<Parameter>();

                //Configuration modifications for device are through,DeviceController
                if (configCtrl.ModifyParameter(elementKey, gridParam, xmlValue, out changedParams, UpdateType.MODIFY))
                {
                    // changedParams contain those parameter which chave been modified as a result of changes in dgvCellValue.
                    dgvParamFns.ModifyDependencyParameters(dgvParameters, changedParams);
                }
                else//modification failed
                {
                    // When the controller rejects the value, the edit is cancelled and dependent
                    // rows are left unchanged.
                    dgvParameters.CancelEdit();
                }
            }

            // Check for InterDependency
            List<ParamDependency> paramDependency = new List<ParamDependency>();

            configCtrl.ModifyInterdependencyParameters(elementKey, gridParam, out paramDependency, UpdateType.MODIFY);
        }


        /// <summary>
        /// Returns false and shows a message when another child of the same parent, skipped by
        /// matching Elementkey, has the same LISTENPORT and TRANTYPE XML text. For example, a
        /// sibling on port 8080 blocks 8080 only when its protocol value is also the same.
        /// </summary>
        public bool checkForListenPort(string listenPort, string protType)
        {
            foreach (GenericObject childObj in parentObj.ChildList)
            {
                if (childObj.Elementkey != genObj.Elementkey)
                {
                    if (((Parameter)childObj.Parameters["LISTENPORT"]).XmlInnerText == listenPort &&
                        ((Parameter)childObj.Parameters["TRANTYPE"]).XmlInnerText == protType)
                    {
                        MessageBox.Show("Listen Port already configured for the same Protocol Type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            return true;
        }

        //This method will be called if the user cancel/close any ongoing modification.
        public void revertToOldObject()
        {
            // The changed-parameter list filled by the device controller is not used afterwards.
            List<Parameter> changedParams = new List<Parameter>();

            foreach (Parameter param in genObj.Parameters.Values)
            {
                if (oldParams.ContainsKey(param.Key))
                {
                    // Only parameters present in the snapshot whose XML text now differs are
                    // written back; unchanged ones cause no device call.
                    if (((Parameter)oldParams[param.Key]).XmlInnerText != param.XmlInnerText)
                    {
                        // Reverting is skipped when the controller no longer returns this element.
                        if (configCtrl.GetObject(elementKey) != null)
                        {
                            //Configuration modifications for device are through,DeviceController                   
                            devCtlr.ModifyParameter(genObj.Elementkey, param, ((Parameter)oldParams[param.Key]).XmlInnerText, out changedParams, UpdateType.MODIFY);

                            // Marks the object modified because the revert itself changed its
                            // values.
                            genObj.isModified = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the XML text of the TRANTYPE row's parameter, or an empty string when the grid
        /// has no such row.
        /// </summary>
        public string getParamVal()
        {
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                Parameter gridParam = (Parameter)(row.Tag);
                if (gridParam.Key == "TRANTYPE") return gridParam.XmlInnerText;
            }
            return string.Empty;
           
        }
        /// <summary>
        /// Only the LISTENPORT row is checked, using its stored value against the current protocol,
        /// so a protocol change made after the port was entered is caught here.
        /// </summary>
        public bool validateParameter()
        {
            foreach (DataGridViewRow row in dgvParameters.Rows)
            {
                Parameter gridParam = (Parameter)(row.Tag);
                string xmlValue = gridParam.XmlInnerText;

                //Added to check Listen Port config for same type of protocols.
                if (gridParam.Key == "LISTENPORT")
                {
                    if (!checkForListenPort(xmlValue, getParamVal()))
                    {
                        dgvParameters.CancelEdit();
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// If validation fails, DialogResult is not set and the dialog stays open; isModify is set
        /// first so the closing handler does not revert the accepted values.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (validateParameter())
            {
                isModify = true;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Reverts here, then the closing handler reverts again because isModify is still false;
        /// the second pass finds no differences if the first one succeeded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            revertToOldObject();
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Catches every close that did not pass through a successful OK, including the title-bar
        /// close button.
        /// </summary>
        private void fclsAddPFRule_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isModify)
                revertToOldObject();
        }

        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Stops the grid's default error dialog and blanks the cell instead, for example for a
            // combo value that is not in its list.
            e.Cancel = true;
            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Only text-like editors are handled here; the value is validated without being applied,
        /// and the cell is then reset to the parameter's stored CellValue.
        /// </summary>
        private void dgvParameters_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter gridParam = (Parameter)(dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag);

                    if (gridParam.DisplayControl == GridViewControlType.TEXTBOX ||
                        gridParam.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX ||
                        gridParam.DisplayControl == GridViewControlType.BINARYCHKDCMB ||
                        gridParam.DisplayControl == GridViewControlType.IPADDRESS ||
                        gridParam.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        gridParam.DisplayControl == GridViewControlType.PHONENUMBER ||
                        gridParam.DisplayControl == GridViewControlType.MACADDR ||
                        gridParam.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        this.ModifyParameter(false);
                        dgvParameters.CurrentCell.Value = gridParam.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Any opened editor marks the configuration unsaved, even if the value is left
                // unchanged.
                ApplicationData.IsConfigSaved = false;
                cellEdit.Watch(e.Control);

                Parameter gridParam = (Parameter)(dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag);

                // Mono may raise this event without an editing control.
                if (e.Control != null && e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= dgvComboBox_SelectionChangeCommitted;
                    ((ComboBox)e.Control).SelectionChangeCommitted += dgvComboBox_SelectionChangeCommitted;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

        }
        /// <summary>
        /// Combo choices are applied as soon as the user commits a selection, not on cell leave;
        /// the editor text is then set to the parameter's CellValue, so a rejected choice shows the
        /// stored value.
        /// </summary>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {                
                Parameter gridParam = (Parameter)(dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag);

                string oldvalue = gridParam.CellValue;

                string xmlValue = gridParam.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));
                                    
                this.ModifyParameter(true);

                ((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue = gridParam.CellValue;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Applies text-like edits (combos are handled on selection commit); unlike CellLeave this
        /// list also includes TIME_HH_MM. Applied is called before applying, and the cell is then
        /// rewritten with the value the parameter holds afterwards.
        /// </summary>
        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Add the condition to verify if the content in the cell is modified. 
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter gridParam = (Parameter)(dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag);

                    string oldvalue = gridParam.CellValue;

                    if (gridParam.DisplayControl == GridViewControlType.TEXTBOX ||
                        gridParam.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX ||
                        gridParam.DisplayControl == GridViewControlType.BINARYCHKDCMB ||
                        gridParam.DisplayControl == GridViewControlType.IPADDRESS ||
                        gridParam.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        gridParam.DisplayControl == GridViewControlType.PHONENUMBER ||
                        gridParam.DisplayControl == GridViewControlType.MACADDR ||
                        gridParam.DisplayControl == GridViewControlType.MACADDRESS ||
                        gridParam.DisplayControl == GridViewControlType.TIME_HH_MM )
                    {
                        cellEdit.Applied();
                        this.ModifyParameter(true);
                        dgvParameters.CurrentCell.Value = gridParam.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // A click on the column header row gives a row index of -1, which has no Tag to
                // read.
                if (e.RowIndex <= -1)
                {
                    return;
                }

                if ((e.ColumnIndex == 1))
                {
                    Parameter gridParam = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
    }
}
