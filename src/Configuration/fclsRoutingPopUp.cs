using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.SettingsObjects;

namespace EasyConnect.Configuration
{
    // Desc   : pop-up form for routing lines 
    //============================================
    public class fclsRoutingPopUp : System.Windows.Forms.Form
    {
        private ConfigurationController configCtrl;
        private System.Windows.Forms.GroupBox grpBoxBtns;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupC;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvParameters;
        private EasyConnect.EasyConnectObjects.SettingsObjects.RoutingObject routeObj = null;
        private User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig.fclsRoutingTable fclsRoutingTable = null;//is the calling instance
        // the modify is used to decide the mode
        private bool isModify = false;
        //used to delete the routing object if this popup handled to modify an existing row
        private RoutingObject routeBeforeModify = null;
        //the caller's route, which takes the edited parameters only when OK is pressed
        private RoutingObject routeToModify = null;
        private GridCellEdit cellEdit = new GridCellEdit();

        public fclsRoutingPopUp(User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig.fclsRoutingTable tableInstance)
        {
            InitializeComponent();
            fclsRoutingTable = tableInstance;
            // The controller is shared through its Instance method.
            configCtrl = ConfigurationController.Instance();
            Hashtable tempParameters = new Hashtable();
            //used the routing object since the popup mostly needed for routing tables
            routeObj = new RoutingObject(tableInstance.devModel);
            foreach (EasyConnectObjects.Parameter parameter in routeObj.Parameters.Values)
            {
                // Parameters are keyed by Key; a repeated key would make Hashtable.Add throw.
                tempParameters.Add(parameter.Key, parameter);
            }
            // The grid is filled from the parameter table, and each row's Tag holds its Parameter,
            // which the handlers below read back.
            dgvParamFns.DisplayParameters(dgvParameters, tempParameters);
        }

        public fclsRoutingPopUp(User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig.fclsRoutingTable tableInstance, ref EasyConnect.EasyConnectObjects.SettingsObjects.RoutingObject routeobj)
        {
            // isModify is set before the grid is built so the edit-mode checks apply from the
            // first event.
            isModify = true;
            InitializeComponent();
            fclsRoutingTable = tableInstance;
            configCtrl = ConfigurationController.Instance();
            Hashtable tempParameters = new Hashtable();

            // In edit mode routeObj holds copies of the caller's parameters, so grid edits applied
            // through ModifyParameter reach the caller's route only when OK is pressed, and Close
            // discards them.
            routeToModify = routeobj;
            routeObj = new RoutingObject(tableInstance.devModel);
            foreach (EasyConnectObjects.Parameter parameter in routeobj.Parameters.Values)
                routeObj.Parameters[parameter.Key] = new EasyConnectObjects.Parameter(parameter);
            EasyConnectObjects.Parameter tempParam;
            foreach (object parameter in routeObj.Parameters.Values)
            {
                tempParam = (EasyConnectObjects.Parameter)parameter;
                tempParameters.Add(tempParam.Key, tempParam);
            }
            dgvParamFns.DisplayParameters(dgvParameters, tempParameters);
            // Create a duplicate RoutingObject and store it for later use in deleteing from db
            routeBeforeModify = new RoutingObject(tableInstance.devModel);
            foreach (object parameter in routeobj.Parameters.Values)
            {
                tempParam = (EasyConnectObjects.Parameter)parameter;
                foreach (EasyConnectObjects.Parameter itrParameter in routeBeforeModify.Parameters.Values)
                {
                    if (tempParam.Key.Equals(itrParameter.Key))
                    {
                        // Only CellValue is copied; any other state of the parameter keeps its
                        // default.
                        itrParameter.CellValue = tempParam.CellValue;
                    }
                }
            }
        }

        //================================================================
        // NAME         : ModifyParameter
        // Description  : Validates and applies the edited value of the current row
        // Parameters   : None
        // Return Value : None
        //================================================================
        private void ModifyParameter()
        {
            #region Verify Validation

            DataGridViewRow selectedrow = null;
            EasyConnectObjects.Parameter parameter = null;
            // Works on the grid's current cell, so it must be called while that cell is still
            // current, during CellLeave or RowLeave.
            selectedrow = dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex];
            parameter = (EasyConnectObjects.Parameter)selectedrow.Tag;
            string cellValue = parameter.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));
            // GetXmlValue turns the edited display text into the stored form before validation, so
            // the checks below see the same value that ModifyParameter will receive.
            if ((parameter.Key.Equals("Metric")) && (!GeneralValidation.IsNumber(cellValue)))
            {
                MessageBox.Show("Enter an Integer value for Metric ", "Invalid Metric value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dgvParameters.CancelEdit();
                return;
            }
            else if ((parameter.Key.Equals("Metric")) && ((Convert.ToInt32(cellValue) < 0) || (Convert.ToInt32(cellValue) > 255)))
            {
                MessageBox.Show("Invalid Metric value.  Please Enter a value between 0 & 255. ", parameter.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dgvParameters.CancelEdit();
                return;
            }
            #endregion Verify Validation

            // If reject route then no target device is needed hence no validation needed in this cse
            if (isModify)
            {
                EasyConnectObjects.Parameter temp1 = (EasyConnectObjects.Parameter)routeObj.Parameters["Device"];
                // In edit mode, turning Reject to "No" while Device is still "*" is refused,
                // because a route that is not rejected needs a target device. The check only runs
                // when the Reject cell is the one being edited.
                if ((parameter.Key.Equals("Reject")) && (cellValue.Equals("No")) && (temp1.CellValue.Equals("*")))
                {
                    MessageBox.Show("Please select any device from the list.", "Device Not selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgvParameters.CancelEdit();
                    return;
                }
            }
            List<EasyConnectObjects.Parameter> dependencyParams = new List<EasyConnectObjects.Parameter>();
            // Only a change to Target refreshes the rows of dependent parameters; other keys
            // update routeObj alone.
            if (routeObj.ModifyParameter(parameter, cellValue, out dependencyParams, UpdateType.INSERT))
            {
                if (parameter.Key == "Target")
                {
                    dgvParamFns.ModifyDependencyParameters(dgvParameters, dependencyParams);
                }
            }
            // The display value is written back even when ModifyParameter returns false, so the
            // row shows the value that was entered.
            parameter.CellValue = parameter.GetDisplayValue(cellValue);
        }

        //================================================================
        // NAME			: CheckforEdit()
        // Description	: Called by closed event of the form to check	
        //					whether any changes are made before closing 
        //					the session.
        // Parameters	: None
        // Return Value	: True always
        //================================================================
        private bool CheckforEdit()
        {
            return true;
        }
        //================================================================
        // NAME			: saveData()
        // Description	: Called by closed event of the form before closing
        // Parameters	: None
        // Return Value	: True always
        //================================================================
        private bool saveData()
        {
            bool Return = true;
            return Return;
        }
        //================================================================
        // NAME			: updateData
        // Description	: function to update or save the data
        // Parameters	: bool: whether to update or save
        // Return Value	: bool: true always
        //================================================================
        private bool updateData(bool saveType)
        {
            // Returns true without changing any data.
            List<EasyConnectObjects.Parameter> removerow = new List<EasyConnectObjects.Parameter>();
            return true;
        }
        //================================================================
        // NAME			: dgvHeight
        // Description	: function to calculate height of data grid view
        // Parameters	: None
        // Return Value	: int: height of data grid
        //================================================================
        private int dgvHeight()
        {
            // Height is the header height plus every row's height plus a margin of 10 pixels; for
            // example a header of 20 and three rows of 22 give 96.
            int height = dgvParameters.ColumnHeadersHeight;
            foreach (DataGridViewRow row in dgvParameters.Rows)
                height += row.Height;
            return height + 10;
        }

        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Data errors are swallowed and the cell is emptied instead of showing the grid's
            // default error dialog.
            e.Cancel = true;
            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        private void dgvParameters_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    // Only dirty cells are handled, so leaving a cell without editing does not run
                    // validation.
                    EasyConnectObjects.Parameter temp = (EasyConnectObjects.Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    // These control types are applied when the cell is left; combo boxes are
                    // handled in RowLeave instead. The validated value is written back to the cell
                    // so the grid matches the parameter object.
                    if (temp.DisplayControl == GridViewControlType.TEXTBOX || temp.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || temp.DisplayControl == GridViewControlType.BINARYCHKDCMB || temp.DisplayControl == GridViewControlType.IPADDRESS || temp.DisplayControl == GridViewControlType.FLOATTEXTBOX || temp.DisplayControl == GridViewControlType.PHONENUMBER || temp.DisplayControl == GridViewControlType.MACADDR || temp.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        ModifyParameter();
                        cellEdit.Applied();
                        dgvParameters.CurrentCell.Value = temp.CellValue;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }
        //================================================================
        // NAME		: dgvParameters_EditingControlShowing
        // Description	: function to called on editing the controls in data grid
        // Parameters	: object,DataGridViewEditingControlShowingEventArgs
        // Return Value	: None
        //================================================================
        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Opening any editor marks the configuration as not saved, even if the value is
                // left unchanged.
                EasyConnect.GlobalData.ApplicationData.IsConfigSaved = false;
                EasyConnectObjects.Parameter temp = (EasyConnectObjects.Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                cellEdit.Watch(e.Control);

                // Mono may raise this event without an editing control.
                if (e.Control != null && e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //================================================================
        // NAME		: dgvParameters_CellValueChanged
        // Description	: function to called on editing the controls in data grid is over
        // Parameters	: object,DataGridViewEditingControlShowingEventArgs
        // Return Value	: None
        //================================================================
        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvParameters.IsCurrentCellDirty)
                {
                    EasyConnectObjects.Parameter temp = (EasyConnectObjects.Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    string tempCellValue = temp.CellValue;
                    // For these control types the change is cancelled here, because the value is
                    // applied through CellLeave or RowLeave rather than on every value change.
                    if (temp.DisplayControl == GridViewControlType.NONE || temp.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || temp.DisplayControl == GridViewControlType.BINARYCHKDCMB || temp.DisplayControl == GridViewControlType.IPADDRESS || temp.DisplayControl == GridViewControlType.FLOATTEXTBOX || temp.DisplayControl == GridViewControlType.PHONENUMBER || temp.DisplayControl == GridViewControlType.MACADDR || temp.DisplayControl == GridViewControlType.MACADDRESS || temp.DisplayControl == GridViewControlType.COMBOBOX)
                    {
                        // CancelEdit throws away the pending edit of the current cell.
                        dgvParameters.CancelEdit();
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }
        //================================================================
        // NAME		: dgvParameters_CellClick
        // Description	: function to called on value clicking the controls in data grid
        // Parameters	: object,DataGridViewCellEventArgs
        // Return Value	: None
        //================================================================
        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A row index of -1 is the header row, which holds no parameter.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex == 1)
                    {

                        EasyConnectObjects.Parameter temp = (EasyConnectObjects.Parameter)dgvParameters.Rows[e.RowIndex].Tag;
                        // Clicks on disabled cells are ignored.
                        if (!temp.IsCellEnabled) return;
                        if (GlobalData.ApplicationData.isConfEditable)
                        {
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //================================================================
        // NAME		: btnOK_Click
        // Description	: function to called on click of OK button
        // Parameters	: object,EventArgs
        // Return Value	: None
        //================================================================
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Each row's Tag holds a Parameter, and its CellValue is compared with the
                // parameter of the same key in routeObj; only differing values go through
                // ModifyParameter, so unchanged fields keep their stored form.
                foreach (DataGridViewRow itrRow in dgvParameters.Rows)
                {
                    EasyConnectObjects.Parameter tempParam = (EasyConnectObjects.Parameter)itrRow.Tag;
                    // The row's key must exist in routeObj.Parameters; a missing key gives null
                    // here and the compare below throws, which the catch answers by closing the
                    // dialog.
                    EasyConnectObjects.Parameter tempParam1 = (EasyConnectObjects.Parameter)routeObj.Parameters[tempParam.Key];
                    if (tempParam.CellValue != tempParam1.CellValue)
                    {
                        List<EasyConnectObjects.Parameter> dependencyParams = new List<EasyConnectObjects.Parameter>();
                        routeObj.ModifyParameter(tempParam1, tempParam.CellValue, out dependencyParams, UpdateType.INSERT);
                    }
                }
                if (isModify)//delete and add the modified row
                {
                    routeToModify.Parameters = routeObj.Parameters;
                    ((EasyConnectObjects.Parameter)routeObj.Parameters["Status"]).CellValue = "Modified";
                    EasyConnectObjects.Parameter temp = (EasyConnectObjects.Parameter)routeBeforeModify.Parameters["Status"];
                    temp.CellValue = "Deleted";
                    // The routing table receives both objects: the edited route marked "Modified"
                    // and the snapshot taken when the dialog opened, marked "Deleted", so the old
                    // entry can be found by its original values even after every field has
                    // changed.
                    fclsRoutingTable.modifyRoute(routeObj, routeBeforeModify);
                }
                else
                {
                    //existence check
                    if (fclsRoutingTable.checkForDuplocateRoute(routeObj))
                    {
                        MessageBox.Show("The routing table already contains same configuraton.", "Duplicate routing table entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                        fclsRoutingTable.addRoute(routeObj);
                }
                // Both paths end by closing the form (its FormClosing disposes it), so OK always
                // closes the dialog, whether the route was stored, rejected as a duplicate, or an
                // exception was thrown. Under Mono a modal dialog disposed outright leaves the
                // routing table disabled, so its Save could not be pressed.
                this.Close();//to close the popup
            }
            catch (Exception)
            {
                this.Close();//to close the popup
            }
        }

        //================================================================
        // NAME		: btnClose_Click
        // Description	: function to called on click of close button
        // Parameters	: object,EventArgs
        // Return Value	: None
        //================================================================
        private void btnClose_Click(object sender, EventArgs e)
        {
            // CheckforEdit and saveData both return true, so Close always closes the form (its
            // FormClosing disposes it); disposed outright, under Mono it left the routing table disabled.
            if (CheckforEdit())
            {
                if (saveData())
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }
        //================================================================
        // NAME		: fclsRoutingPopUp_FormClosing
        // Description	: function to called before closing the form
        // Parameters	: object, FormClosingEventArgs
        // Return Value	: None
        //================================================================
        private void fclsRoutingPopUp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing is cancelled only when saveData returns false.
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
        //================================================================
        // NAME		: helpMenuItem_OnClick
        // Description	: function to display the appropriate help file	
        // Parameters	: object, EventArgs
        // Return Value	: None
        //================================================================
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem menu = (MenuItem)sender;
                if (menu.Tag != null)
                {
                    // The menu item's Tag carries the help id set when the menu was built.
                    GlobalData.EasyConnectHelp.ShowHelp((HelpMapIds)menu.Tag);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //================================================================
        // NAME		: dgvParameters_MouseDown
        // Description	: function to handle right click event to 
        //				open help
        // Parameters	: object, MouseEventArgs
        // Return Value	: None
        //================================================================
        private void dgvParameters_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTest = dgvParameters.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    GlobalData.HelpMapIds helpMapId = GlobalData.HelpMapIds.NULL;
                    // helpMapId is NULL at this point, so the help menu is not shown.
                    if (helpMapId != GlobalData.HelpMapIds.NULL)
                    {
                        ContextMenu cm = new ContextMenu();
                        MenuItem menu = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        menu.Tag = helpMapId;
                        cm.MenuItems.Add(menu);
                        cm.Show(dgvParameters, e.Location);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //======================================================================
        // Name         : dgvParameters_RowLeave
        // Description	: the events occur when the selection changes 
        // Arguments    : object,DataGridViewCellEventArgs
        // Return Value : void
        //======================================================================
        private void dgvParameters_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 holds the parameter names, so a row leave from there applies nothing.
            int columnIndex = dgvParameters.CurrentCell.ColumnIndex;
            if (columnIndex != 0)
            {
                EasyConnectObjects.Parameter temp = (EasyConnectObjects.Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                // Combo box values are applied when the row is left, and only when the cell is
                // enabled.
                if (temp.DisplayControl == GlobalData.GridViewControlType.COMBOBOX && temp.IsCellEnabled)
                {
                    ModifyParameter();
                }
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when the form is disposed by code, not by the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsRoutingPopUp));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupC = new System.Windows.Forms.GroupBox();
            this.dgvParameters = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.grpBoxBtns = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.grpBoxBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupC);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grpBoxBtns);
            // 
            // groupC
            // 
            this.groupC.Controls.Add(this.dgvParameters);
            resources.ApplyResources(this.groupC, "groupC");
            this.groupC.Name = "groupC";
            this.groupC.TabStop = false;
            // 
            // dgvParameters
            // 
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.AllowUserToResizeRows = false;
            this.dgvParameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParameters.ColumnHeadersVisible = false;
            resources.ApplyResources(this.dgvParameters, "dgvParameters");
            this.dgvParameters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvParameters.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParameters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellClick);
            this.dgvParameters.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellLeave);
            this.dgvParameters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvParameters.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvParameters_DataError);
            this.dgvParameters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvParameters_EditingControlShowing);
            this.dgvParameters.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_RowLeave);
            this.dgvParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvParameters_MouseDown);
            // 
            // grpBoxBtns
            // 
            this.grpBoxBtns.Controls.Add(this.btnOK);
            this.grpBoxBtns.Controls.Add(this.btnClose);
            resources.ApplyResources(this.grpBoxBtns, "grpBoxBtns");
            this.grpBoxBtns.Name = "grpBoxBtns";
            this.grpBoxBtns.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // fclsRoutingPopUp
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsRoutingPopUp";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsRoutingPopUp_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.grpBoxBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
