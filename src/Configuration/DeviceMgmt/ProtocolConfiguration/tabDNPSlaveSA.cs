/*
 * Shows the secure authentication settings of one DNP object: a parameters subform goes in the
 * upper split panel, and a grid below lists the object's user children. The constructor stores the
 * controller, station, object and type, then fills both areas. The add, modify and delete buttons
 * act only when the object's "DNPSA" parameter has inner text "1". Add and modify open
 * fclsAddUser, which is given this form. Each grid row's Tag holds its SecureAuthUser, and modify
 * and delete read it back from there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class tabDNPSlaveSA : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private DeviceController devCtlr;
        Station station;
        GenericObject dnpSA;

        ///<summary>
        ///Protocol Type name- used for search into the protocol dictionary
        ///</summary>
        string protocolType;

        //resource manager used to get string from resource file
        private System.Resources.ResourceManager resource;

        public tabDNPSlaveSA(ProtocolConfigCtrlr prtocolConfigCtr, Station statn, GenericObject dnpSecureAuth, string type, DeviceController devcntr)
        {
            // This must run first because the hiding step and both display calls below use the
            // buttons, panel and grid it creates.
            InitializeComponent();
            //Disabling add,delete,modify in case of read only eap.
            if (!ApplicationData.isConfEditable)
            {
                btnAddUser.Visible = false;
                btnDelUser.Visible = false;
                btnModifyUser.Visible = false;
            }
            protocolConfigCtrlr = prtocolConfigCtr;
            devCtlr = devcntr;
            station = statn;
            dnpSA = dnpSecureAuth;
            protocolType = type;

            this.Text = "SECURE AUTHENTICATION";
            displayParameters();
            displayUsers();
            resource = new System.Resources.ResourceManager(typeof(tabDNPSlaveSA).ToString(), typeof(tabDNPSlaveSA).Assembly);

        }
        private void displayParameters()
        {
            // adding Default Panel
            fclsParameters frmParams = new fclsParameters(dnpSA.Elementkey, dnpSA.Parameters);
            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls collection; WinForms refuses to add a top-level control as a child.
            frmParams.TopLevel = false;
            frmParams.Dock = DockStyle.Fill;
            this.pnlParams.Controls.Add(frmParams);
            frmParams.Show();

        }

        private void displayUsers()
        {
            // Rows are cleared first so that calling this again rebuilds the list rather than
            // appending duplicates.
            this.dgvUserConf.Rows.Clear();
            foreach (GenericObject child in dnpSA.ChildList)
            {
                // Only children of type SecureAuthenticationUser become rows; any other child of
                // the object is skipped.
                if (child.ElementType == ElementType.SecureAuthenticationUser)
                {
                    AddUser((SecureAuthUser)child);
                }
            }
        }

        public void AddUser(SecureAuthUser userObj)
        {
            // Columns are ordered by RowColIndex. For each index from 0 to Count-1, the parameter
            // carrying that index is added. For example, parameters with indexes 2, 0 and 1 become
            // columns in the order 0, 1, 2. A parameter whose index is outside that range gets no
            // column.
            if (dgvUserConf.Columns.Count == 0)  //adding columns
            {
                for (int col = 0; col < userObj.Parameters.Count; col++)
                {
                    foreach (EasyConnectObjects.Parameter para in userObj.Parameters.Values)
                    {
                        if (para.RowColIndex == col)
                        {
                            this.dgvUserConf.Columns.Add(para.Key, para.HeaderText);
                        }
                    }
                }

            }
            int rowIndex = this.dgvUserConf.Rows.Add();
            // The Tag links the row to its user object; the modify and delete handlers cast it
            // back to SecureAuthUser.
            this.dgvUserConf.Rows[rowIndex].Tag = userObj;

            foreach (EasyConnectObjects.Parameter para in userObj.Parameters.Values)
            {
                // A cell is filled only when a column is named after the parameter's Key, so
                // parameters without a matching column stay on the object but are not shown.
                if (dgvUserConf.Columns.Contains(para.Key))
                {
                    this.dgvUserConf.Rows[rowIndex].Cells[(para.Key)].Value = (para.CellValue);
                }
            }
            // The new row is deselected so that it does not count as a selection for modify or
            // delete.
            this.dgvUserConf.Rows[rowIndex].Selected = false;

            return;
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the exact text "1" allows the action; any other value shows a warning. Any
                // exception, such as a missing "DNPSA" entry, ends the handler through the empty
                // catch.
                String enabled = ((EasyConnectObjects.Parameter)dnpSA.Parameters["DNPSA"]).XmlInnerText;

                if (enabled == "1")
                {
                    fclsAddUser addForm = new fclsAddUser(protocolConfigCtrlr, dnpSA, this, devCtlr);
                    addForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(Resource.pleaseenablednpsecureauthenticationtoaddauthenticationuser, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnModifyUser_Click(object sender, EventArgs e)
        {
            try
            {
                String enabled = ((EasyConnectObjects.Parameter)dnpSA.Parameters["DNPSA"]).XmlInnerText;

                if (enabled == "1")
                {
                    // Modify needs exactly one selected row; none, or several, gets the
                    // information message instead.
                    if (this.dgvUserConf.SelectedRows == null || this.dgvUserConf.SelectedRows.Count != 1)
                    {
                        MessageBox.Show(Resource.pleaseselectoneuserformodify, Resource.secureauthenticationuser, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    SecureAuthUser user = (SecureAuthUser)this.dgvUserConf.SelectedRows[0].Tag;
                    // Copies of every parameter are taken before the dialog opens, because the
                    // dialog is given the user object itself and may change its parameters in
                    // place.
                    Hashtable ParamterOldValues = new Hashtable();
                    foreach (EasyConnectObjects.Parameter configparam in user.Parameters.Values)
                    {
                        EasyConnectObjects.Parameter param = new EasyConnectObjects.Parameter(configparam);
                        ParamterOldValues.Add(param.Key, param);
                    }
                    fclsAddUser addForm = new fclsAddUser(protocolConfigCtrlr, dnpSA, this, (GenericObject)user, devCtlr);
                    if (addForm.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, only the selected row's cells are refreshed from the user object,
                        // and only for keys that have a column.
                        foreach (EasyConnectObjects.Parameter parameter in user.Parameters.Values)
                        {
                            if (dgvUserConf.Columns.Contains(parameter.Key))
                            {
                                this.dgvUserConf.Rows[this.dgvUserConf.SelectedRows[0].Index].Cells[parameter.Key].Value = (parameter.CellValue);
                            }
                        }
                    }
                    else    //if cancel button of window clicked , we need to restore back the parameter's old value.
                    {
                        // On cancel, each parameter whose XmlInnerText differs from its copy is
                        // set back through ModifyParameter with UpdateType.INSERT; unchanged
                        // parameters are left alone, and the returned list is not used.
                        foreach (EasyConnectObjects.Parameter parameter in user.Parameters.Values)
                        {
                            List<EasyConnectObjects.Parameter> XmlInnerList = new List<EasyConnectObjects.Parameter>();
                            string oldValue = ((EasyConnectObjects.Parameter)ParamterOldValues[parameter.Key]).XmlInnerText;
                            if (parameter.XmlInnerText != oldValue)
                            {
                                user.ModifyParameter(parameter, oldValue, out XmlInnerList, UpdateType.INSERT);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Resource.pleaseenablednpsecureauthenticationtomodifyauthenticationuser, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnDelUser_Click(object sender, EventArgs e)
        {
            String enabled = ((EasyConnectObjects.Parameter)dnpSA.Parameters["DNPSA"]).XmlInnerText;

            if (enabled == "1")
            {
                // Delete accepts one or more rows.
                if (this.dgvUserConf.SelectedRows == null || this.dgvUserConf.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormoresecureauthenticationuserfordelete, Resource.secureauthenticationuser, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The prompt includes the count; for example, 3 selected rows give "... 3 ..."
                // between the two resource strings.
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + this.dgvUserConf.SelectedRows.Count + " " + Resource.secureauthenticationusers, Resource.secureauthenticationuser, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The loop runs backwards because removing a row also drops it from
                    // SelectedRows. Going from the last index down keeps each remaining index i
                    // valid. Each user is deleted from the controller by Elementkey before its row
                    // is removed.
                    for (int i = this.dgvUserConf.SelectedRows.Count - 1; i > -1; i--)
                    {
                        SecureAuthUser user = (SecureAuthUser)this.dgvUserConf.SelectedRows[i].Tag;
                        protocolConfigCtrlr.DeleteElement(user.Elementkey);
                        this.dgvUserConf.Rows.Remove(this.dgvUserConf.SelectedRows[i]);
                    }
                    // Deselects any rows that are still selected after the removals.
                    ClearSelection(true);
                }
            }
            else
            {
                MessageBox.Show(Resource.pleaseenablednpsecureauthenticationtodeleteauthenticationuser, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void dgvUserConf_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                if (this.dgvUserConf.SelectedRows != null || this.dgvUserConf.SelectedRows.Count != 0)
                {
                    // The Delete key goes through the button handler, so the enabled check and the
                    // confirmation still apply.
                    btnDelUser.PerformClick();
                }
            }
        }

        private void ClearSelection(bool clearObjects)
        {
            // When clearObjects is false, nothing is changed.
            if (clearObjects)
            {
                if (dgvUserConf.SelectedRows != null)
                    foreach (DataGridViewRow selRow in dgvUserConf.SelectedRows) selRow.Selected = false;
            }
        }
    }
}
