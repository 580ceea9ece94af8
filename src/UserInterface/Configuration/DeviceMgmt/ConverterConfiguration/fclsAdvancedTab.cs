/****************************************************************************************
 * @file: fclsAdvancedTab.cs
 * @brief: this file contains the methods and properties required for dataGridView used to
 *         display the device Advanced and TimeSynchronization parameters of the Converter
 * This is the generic file to display device Advanced and Time Synchronization parameters.
 * this is used to display Advanced parameters tab, Transparent_Peer's Advanced parameters
 * tab and Timer Synchronization Properties tab in the treeview for all devices (i.e, Input
 * and output Devices). 
 * There are 2 types of controls:
 * Non-Editable controls: Included Parameter name (column 0) and Control Type (column 2) is 
 *                      Read only (TextBox - Read Only)
 * Editable controls: Included Parameter Value control type Includes:
 *              TextBox
 *              Combo Box
 *              CheckedCombo Box
 *              Binary Checked Combo Box
 *******************************************************************************************/

/****************************namespace data*************************************/
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.Configuration;
using IPAddressControlLib;
using System.IO;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ConverterConfiguration
{
    /// <summary>
    /// A borderless form that shows one element's parameters in a grid and sends the user's edits
    /// to the configuration controller. The constructor numbers the rows by each parameter's
    /// XmlIndex and then fills the grid. Each handler casts the Tag of the current cell's row to a
    /// Parameter, so every grid row must carry one. An edit starts in EditingControlShowing, which
    /// hands the editor to cellEdit. It is committed through ModifyParameter from CellLeave,
    /// CellValueChanged, RowLeave or a combo selection. ModifyParameter validates the value, writes
    /// it to the controller and refreshes the dependent rows in the grid. A right-click on the name
    /// column offers a help topic chosen from the form's Text.
    /// </summary>
    public class fclsAdvancedTab : KryptonForm
    {
        #region "Class Variables"

        /// <summary>
        /// Key of the configuration element shown here. It goes to validation, to the controller
        /// calls, to KeyGenerator for element type and protocol, and to the tree path written in
        /// log entries.
        /// </summary>
        private string elementKey;
        /// <summary>
        /// Values are cast to Parameter without checks. The constructor overwrites their
        /// RowColIndex, so the caller's objects are renumbered in place.
        /// </summary>
        private Hashtable parameters;
        /// <summary>
        /// Tracks the editing control handed over in EditingControlShowing. Its IsDirty result
        /// decides whether the leave and value-changed handlers commit anything at all.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();
        /// <summary>
        /// Shared controller instance that takes the modified values, answers with dependency lists
        /// and writes the change log.
        /// </summary>
        private ConfigurationController configCtrl;
        /// <summary>
        /// Handling the Change of Device Name
        /// </summary>
        string oldFileName;


        /// <summary>
        /// Designer container. Dispose only releases it when it is not null.
        /// </summary>
        private IContainer components = null;
        #endregion "Class Variables"

        #region "Constructor"

        /// <summary>
        /// tabName becomes the form's Text. MouseDown compares that Text with Resource.advanced and
        /// Resource.timesynchronization to pick the help topic, so the caller's name decides which
        /// help is offered.
        /// </summary>
        public fclsAdvancedTab(string elementKey, Hashtable parameters, string tabName)
        {
            InitializeComponent();
            this.elementKey = elementKey;
            this.parameters = parameters;
            this.configCtrl = ConfigurationController.Instance();
            int count = 0;
            int maxXmlIndex = 0;
            this.Text = tabName;
            Parameter launchParam;
            // First pass finds the highest XmlIndex. It starts at 0, so parameters with a negative
            // XmlIndex never match the second pass and keep their RowColIndex.
            foreach (Object paramObj in this.parameters.Values)
            {
                launchParam = (Parameter)paramObj;

                if (launchParam.XmlIndex > maxXmlIndex)
                    maxXmlIndex = launchParam.XmlIndex;
            }

            // Second pass assigns consecutive row numbers in ascending XmlIndex order; ties follow
            // Hashtable enumeration order. Example: XmlIndex 2, 0, 2 gives the index-0 parameter
            // row 0 and the two index-2 parameters rows 1 and 2. This rescans every value once per
            // index, so it costs about (maxXmlIndex+1) times the parameter count.
            for (int xmlIndex = 0; xmlIndex <= maxXmlIndex; xmlIndex++)
            {
                foreach (object paramObj in parameters.Values)
                {
                    launchParam = (Parameter)paramObj;
                    if (xmlIndex == launchParam.XmlIndex)
                    {
                        // A RowColIndex of -1 stays -1 and does not use up a number, so the
                        // parameters that are numbered still get rows with no gaps.
                        if (launchParam.RowColIndex != -1)
                        {
                            launchParam.RowColIndex = count++;
                        }
                    }
                }
            }

            // Runs only after renumbering, because the grid is built from the RowColIndex values
            // just set.
            dgvParamFns.DisplayParameters(this.dgvAdvConverterParams, this.parameters);


            // When configuration editing is switched off globally, the whole grid is read-only,
            // and no editor opens for the handlers below to commit.
            if (!ApplicationData.isConfEditable) this.dgvAdvConverterParams.ReadOnly = true;

        }

        #endregion "Constructor"

        #region "Event Handlers - Start"
        /// <summary>
        /// Only clicks in the value column (column 1) of a real row, not the header, are looked at.
        /// The row's Parameter is read to test IsCellEnabled.
        /// </summary>
        private void dgvAdvConverterParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    Parameter param = (Parameter)dgvAdvConverterParams.Rows[e.RowIndex].Tag;
                    if (!param.IsCellEnabled)
                        return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Leaving a text-like cell commits it with ModifyParameter(false): validation, range
        /// normalisation and interdependency updates run, but no controller ModifyParameter call
        /// and no log entry. Plain combo boxes are left out here; their selection handler and
        /// RowLeave commit them.
        /// </summary>
        private void dgvAdvConverterParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Commit the Value when CelllLeave if CurrentCell is Dirty
                if (cellEdit.IsDirty(dgvAdvConverterParams))
                {
                    Parameter param = (Parameter)dgvAdvConverterParams.Rows[dgvAdvConverterParams.CurrentCell.RowIndex].Tag;
                    if ((param.DisplayControl == GridViewControlType.TEXTBOX) ||
                        (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX) ||
                        (param.DisplayControl == GridViewControlType.BINARYCHKDCMB) ||
                        param.DisplayControl == GridViewControlType.IPADDRESS ||
                        param.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        param.DisplayControl == GridViewControlType.PHONENUMBER ||
                        param.DisplayControl == GridViewControlType.MACADDR ||
                        param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        this.ModifyParameter(false);
                        // The name is taken from CellValue after the commit, so oldFileName holds
                        // the parameter's stored value, not the text just typed.
                        if (param.HeaderText == "Device Name")
                        {
                            this.oldFileName = param.CellValue;
                        }
                        // Writing the stored CellValue back into the cell makes the display show
                        // the model again; a value that failed validation is replaced by the
                        // previous one.
                        dgvAdvConverterParams.CurrentCell.Value = param.CellValue;
                    }

                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling drops the edited text, so a value that threw is not left in the cell.
                dgvAdvConverterParams.CancelEdit();
            }
        }

        /// <summary>
        /// For the same text-like controls as CellLeave, a value change does a full commit and
        /// writes a DATA_MODIFIED log entry.
        /// </summary>
        private void dgvAdvConverterParams_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Commit the Value when a CheckBox cell's value is Changed
                if (cellEdit.IsDirty(dgvAdvConverterParams))
                {
                    cellEdit.Applied();
                    Parameter param = (Parameter)dgvAdvConverterParams.Rows[dgvAdvConverterParams.CurrentCell.RowIndex].Tag;
                    // Captured before ModifyParameter, which may change CellValue; the log needs
                    // the value from before the edit.
                    string oldXmlVal = param.CellValue;

                    if ((param.DisplayControl == GridViewControlType.TEXTBOX) ||
                        (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX) ||
                        (param.DisplayControl == GridViewControlType.BINARYCHKDCMB) ||
                        param.DisplayControl == GridViewControlType.IPADDRESS ||
                        param.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        param.DisplayControl == GridViewControlType.PHONENUMBER ||
                        param.DisplayControl == GridViewControlType.MACADDR ||
                        param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        this.ModifyParameter(true);
                        dgvAdvConverterParams.CurrentCell.Value = param.CellValue;

                        //Log File updation...//
                        FileLogStruct fileLogData = new FileLogStruct();
                        fileLogData.param = param;
                        // Unlike the combo-selection log entry, this one also records the
                        // element's tree path.
                        fileLogData.path = this.configCtrl.getTreePath(elementKey);
                        fileLogData.type = FileLogData.DATA_MODIFIED;
                        fileLogData.newXmlVal = param.CellValue;
                        fileLogData.oldXmlVal = oldXmlVal;
                        this.configCtrl.writeToLogFile(fileLogData);
                        //Log File updation...//
                    }
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvAdvConverterParams.CancelEdit();
            }
        }

        private void dgvAdvConverterParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            /* To avoid throwing of exception in case of invalid value(value not in cell combobox list for edit mode combobox)
             * Cancel the exception and set the cell value as empty*/
            e.Cancel = true;
            dgvAdvConverterParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Any editor opening marks the configuration unsaved, even if the user then leaves without
        /// changing anything.
        /// </summary>
        private void dgvAdvConverterParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                ApplicationData.IsConfigSaved = false;

                // The editor is registered before any commit handler runs, so the later IsDirty
                // checks refer to this editing control.
                cellEdit.Watch(e.Control);
                Parameter param = (Parameter)dgvAdvConverterParams.Rows[dgvAdvConverterParams.CurrentCell.RowIndex].Tag;

                //When value is changed in ComboBox.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new System.EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new System.EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Commits a combo box as soon as a selection is made, without waiting for the cell to be
        /// left, and logs the old and new stored values.
        /// </summary>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Parameter param = (Parameter)dgvAdvConverterParams.Rows[dgvAdvConverterParams.CurrentCell.RowIndex].Tag;

                // Read before ModifyParameter runs, because the commit may replace CellValue.
                string oldXmlVal = param.CellValue;
                string xmlValue = param.GetXmlValue((Convert.ToString(dgvAdvConverterParams.CurrentCell.EditedFormattedValue)));
                this.ModifyParameter(true);
                
                //Log File updation - For ComboBox Selection Only//
                FileLogStruct fileLogData = new FileLogStruct();
                fileLogData.param = param;
                fileLogData.type = FileLogData.DATA_MODIFIED;
                fileLogData.newXmlVal = param.CellValue;
                fileLogData.oldXmlVal = oldXmlVal;
                this.configCtrl.writeToLogFile(fileLogData);
                //Log File updation - For ComboBox Selection Only//
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvAdvConverterParams.CancelEdit();
            }
        }

        /// <summary>
        /// Catches an enabled plain combo box that is still dirty when its row is left and commits
        /// it fully. No log entry is written on this path.
        /// </summary>
        private void dgvAdvConverterParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvAdvConverterParams))
                {
                    Parameter param = (Parameter)dgvAdvConverterParams.Rows[dgvAdvConverterParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        this.ModifyParameter(true);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvAdvConverterParams.CancelEdit();
            }

        }

        /// <summary>
        /// Commits the current cell. GetXmlValue turns the displayed text into the stored XML form.
        /// When isCalledModifyParameter is false, only validation, range normalisation and
        /// interdependency updates run.
        /// </summary>
        private void ModifyParameter(bool isCalledModifyParameter)
        {
            Parameter param = (Parameter)dgvAdvConverterParams.Rows[dgvAdvConverterParams.CurrentCell.RowIndex].Tag;
            string xmlValue = param.GetXmlValue((Convert.ToString(dgvAdvConverterParams.CurrentCell.EditedFormattedValue)));

            // If validation fails, the edit is cancelled and the method returns before any
            // controller call, so interdependencies are not touched either.
            if (!dgvParamFns.ValidateParam(elementKey, param, xmlValue))
            {
                this.dgvAdvConverterParams.CancelEdit();
                return;
            }
			/* Added for LevelToFrequency Conversion : Start */
			if ((param.DisplayControl == GridViewControlType.TEXTBOX) && (param.DisplayList.Count > 0) &&
                (param.DisplayList[0] is TextBoxRange))
            {
                // Parsing as Int64 and back gives a canonical number: "007" becomes "7".
                // Non-numeric or overflowing text throws here, and the caller's catch shows the
                // message and cancels the edit.
                xmlValue = Convert.ToString(Convert.ToInt64(xmlValue));
                // Setting Value while the cell is still in edit mode would be overwritten by the
                // editing control, hence EndEdit first.
                this.dgvAdvConverterParams.EndEdit(); // so that we can set the value
                dgvAdvConverterParams.CurrentCell.Value = xmlValue;
            }
			/* Added for LevelToFrequency Conversion : End */
            if (isCalledModifyParameter)
            {
                List<Parameter> dependencyParameters = new List<Parameter>();
                // On success the controller returns the parameters whose enablement depends on
                // this one, and the grid rows for them are refreshed.
                if (configCtrl.ModifyParameter(elementKey, param, xmlValue, out dependencyParameters, UpdateType.MODIFY))
                {
                    //Get Enablement information of Dependency Parameters.
                    dgvParamFns.ModifyDependencyParameters(this.dgvAdvConverterParams, dependencyParameters);

                }
                else
                {
                    // On rejection the edit is cancelled. For Transparent_Peer input or output
                    // elements under the listed SYNC3000 converter types, a CHTYPE change still
                    // refreshes the dependency rows from the list the controller returned.
                    this.dgvAdvConverterParams.CancelEdit();
                    /* When Direction or Channel type of a Transparent device is modified, then CHMASK, CHMAXPER and 
                     * ADDCLOCK parameters need to be updated. */
                    if ((KeyGenerator.GetElementType(elementKey) == ElementType.Output) || (KeyGenerator.GetElementType(elementKey) == ElementType.Input))
                    {
                        if ((KeyGenerator.GetProtocol(elementKey)) == ProtocolList.getProtocol("Transparent_Peer"))
                        {
                            // The element sits three levels below its Converter in the object
                            // tree; the cast assumes that layout and throws otherwise.
                            GenericObject conv = this.configCtrl.GetObject(elementKey);
                            if (((((Converter)(conv.Parent.Parent.Parent))).converterType == ConverterList.SYNC3000S12R6) ||
                                (((Converter)(conv.Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R4) ||
                                (((Converter)(conv.Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R2) ||
                                (((Converter)(conv.Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6M2MGateway) || 
                                (((Converter)(conv.Parent.Parent.Parent)).converterType == ConverterList.SYNC3000S12R6PDC))
                            {
                                if (param.Key == "CHTYPE")
                                {
                                    dgvParamFns.ModifyDependencyParameters(this.dgvAdvConverterParams, dependencyParameters);
                                }
                            }
                        }
                    }
                }


            }


            //Modify Interdependency Parameters.
            List<ParamDependency> paramDependency = new List<ParamDependency>();
            // Runs after every commit that passed validation, whether or not the controller
            // accepted the value.
            configCtrl.ModifyInterdependencyParameters(elementKey, param, out paramDependency, UpdateType.MODIFY);

        }

        /// <summary>
        /// Only a right-click on a parameter name cell (column 0, not the header) offers help.
        /// </summary>
        private void dgvAdvConverterParams_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = dgvAdvConverterParams.HitTest(e.X, e.Y);

                if (e.Button == MouseButtons.Right && hitTestInfo.RowIndex > -1 && hitTestInfo.ColumnIndex == 0)
                {                    
                    ElementType element = KeyGenerator.GetElementType(elementKey);

                    // The form Text set from tabName overrides the element type, so Advanced and
                    // Time Synchronization tabs get their own help topics.
                    if (this.Text == Resource.advanced)
                    {
                        element = ElementType.DeviceAdvancedParams;
                    }
                    else if(this.Text == Resource.timesynchronization)
                    {
                        element = ElementType.DeviceTimeSyncParams;
                    }


                    HelpMapIds helpId = EasyConnectHelp.GetHelpMapId(KeyGenerator.GetProtocol(elementKey), element);

                    // When no help topic maps to this protocol and element, no menu is shown.
                    if (helpId != HelpMapIds.NULL)
                    {
                        ContextMenu cm = new ContextMenu();
                        MenuItem mi = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        // The help id travels in the menu item's Tag to the click handler.
                        mi.Tag = helpId;
                        cm.MenuItems.Add(mi);
                        cm.Show(dgvAdvConverterParams, e.Location);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem mi = (MenuItem)sender;
                // A menu item without a help id in its Tag does nothing.
                if (mi.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)mi.Tag);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion "Event Handlers - End"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.dgvAdvConverterParams = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvConverterParams)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(679, 10);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(10, 380);
            this.pnlLeft.TabIndex = 1;
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(669, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(10, 380);
            this.pnlRight.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(10, 380);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(659, 10);
            this.pnlBottom.TabIndex = 3;
            // 
            // dgvAdvConverterParams
            // 
            this.dgvAdvConverterParams.AllowUserToAddRows = false;
            this.dgvAdvConverterParams.AllowUserToDeleteRows = false;
            this.dgvAdvConverterParams.AllowUserToOrderColumns = true;
            this.dgvAdvConverterParams.AllowUserToResizeColumns = false;
            this.dgvAdvConverterParams.AllowUserToResizeRows = false;
            this.dgvAdvConverterParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAdvConverterParams.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAdvConverterParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAdvConverterParams.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAdvConverterParams.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAdvConverterParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAdvConverterParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAdvConverterParams.Location = new System.Drawing.Point(10, 10);
            this.dgvAdvConverterParams.Name = "dgvAdvConverterParams";
            this.dgvAdvConverterParams.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvAdvConverterParams.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAdvConverterParams.Size = new System.Drawing.Size(659, 370);
            this.dgvAdvConverterParams.TabIndex = 4;
            this.dgvAdvConverterParams.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdvConverterParams_CellValueChanged);
            this.dgvAdvConverterParams.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvAdvConverterParams_MouseDown);
            this.dgvAdvConverterParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdvConverterParams_CellLeave);
            this.dgvAdvConverterParams.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdvConverterParams_RowLeave);
            this.dgvAdvConverterParams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdvConverterParams_CellClick);
            this.dgvAdvConverterParams.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvAdvConverterParams_EditingControlShowing);
            this.dgvAdvConverterParams.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAdvConverterParams_DataError);
            // 
            // fclsAdvancedTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(679, 390);
            this.Controls.Add(this.dgvAdvConverterParams);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsAdvancedTab";
            this.Text = "Advanced";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvConverterParams)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Windows Form  Fields

        /// <summary>
        /// The four panels are 10-pixel strips docked on each side, giving the filled grid a
        /// margin.
        /// </summary>
        private Panel pnlTop;
        private Panel pnlLeft;
        private Panel pnlRight;
        private Panel pnlBottom;
        /// <summary>
        /// The grid has no column or row headers and edits on enter, so any cell focus opens an
        /// editor and raises EditingControlShowing.
        /// </summary>
        private KryptonDataGridView dgvAdvConverterParams;
        #endregion Windows Form  Fields

    }
}
