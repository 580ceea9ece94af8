/*
 * Shows the station's user lists in a read-only grid and lets the user add, modify or delete them
 * through dialogs and the protocol controller. The constructor stores the controller and station,
 * hides the edit buttons when configuration is not editable, and fills the grid. Each row's Tag
 * holds its user list object, which the modify and delete handlers read back. Modify copies the
 * parameters before opening the dialog. If the dialog is not confirmed, any parameter whose value
 * changed is written back to its old value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsTabUserList : Form
    {
        /// <summary>
        /// Passed on to the add/modify dialog and used to delete elements by key.
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrlr = null;
        /// <summary>
        /// Its ChildList is the source of the grid rows; the add handler also casts it to a file
        /// transfer server station.
        /// </summary>
        EasyConnect.EasyConnectObjects.Protocols.Station station = null;

        public fclsTabUserList(ProtocolConfigCtrlr protocolConfigCtrlr, EasyConnect.EasyConnectObjects.Protocols.Station station)
        {
            InitializeComponent();
           
            // Read-only mode keeps the grid visible but removes every way to change it from this
            // form.
            if (!ApplicationData.isConfEditable)
            {
                btnAddUserList.Visible = false;
                btnDelUserList.Visible = false;
                btnModifyUserList.Visible = false;
            }

            // Both fields must be set before DisplayUserList, which reads station.
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;

            DisplayUserList();

        }

        private void DisplayUserList()
        {
            // Columns are cleared as well so that AddUserList rebuilds them from the first user
            // list it receives.
            dgvUserList.Rows.Clear();
            dgvUserList.Columns.Clear();
            foreach (GenericObject ge in station.ChildList)
            {
                // A child is shown only if both its element type and its runtime type match;
                // either check alone is not enough to add it.
                if (ge.ElementType == GlobalData.ElementType.UserList && ge is EasyConnect.EasyConnectObjects.Protocols.FileTransferServerUserList)
                {
                    AddUserList((EasyConnect.EasyConnectObjects.Protocols.FileTransferServerUserList)ge);
                }
            }
        }

        public void AddUserList(EasyConnect.EasyConnectObjects.Protocols.FileTransferServerUserList userList)
        {
            int index;
            // Columns are built only when none exist, so the first user list fixes the layout. For
            // example, parameters with RowColIndex 0, 1 and 2 become the first, second and third
            // columns. A parameter whose RowColIndex is outside 0 to Count-1 gets no column.
            if (dgvUserList.Columns.Count == 0)
            {
                for (int j = 0; j < userList.Parameters.Count; j++)
                {
                    foreach (object obj in userList.Parameters.Values)
                    {
                        Parameter param = (Parameter)obj;
                        if (param.RowColIndex == j)
                        {
                            dgvUserList.Columns.Add(param.Key, param.HeaderText);
                        }
                    }
                }
            }
            // A row is added even when no columns were created.
            index = dgvUserList.Rows.Add();

            // Keeping the object on the row lets modify and delete reach it from the selection.
            dgvUserList.Rows[index].Tag = userList;
            foreach (object obj in userList.Parameters.Values)
            {
                Parameter param = (Parameter)obj;
                // Parameters that have no matching column are skipped rather than throwing on
                // Cells[key].
                if (dgvUserList.Columns.Contains(param.Key))
                {
                    dgvUserList.Rows[index].Cells[param.Key].Value = param.CellValue;
                }
            }
            // Without this, a newly added row could stay highlighted and join a later modify or
            // delete selection.
            dgvUserList.Rows[index].Selected = false;
        }

        private void ClearSelection(bool clearUserList)
        {
            if (clearUserList)
            {
                if (dgvUserList.SelectedRows != null)
                {
                    foreach (DataGridViewRow dr in dgvUserList.SelectedRows)
                        dr.Selected = false;
                }
            }
        }

        /// <summary>
        /// Clears any selection the grid made while the constructor filled it.
        /// </summary>
        private void fclsTabUserList_Load(object sender, EventArgs e)
        {
            try
            {
                ClearSelection(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAddUserList_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast throws for any other station type; the catch below shows that as a
                // warning. If CanAddUserList returns false, nothing happens.
                if (((EasyConnect.EasyConnectObjects.Protocols.Serial.FileTransferServerStation)station).CanAddUserList())
                {
                    fclsAddUserList fauserlist = new fclsAddUserList(this, protocolConfigCtrlr, station, GlobalData.ElementType.UserList);
                    fauserlist.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnModifyUserList_Click(object sender, EventArgs e)
        {
            try
            {
                // Modify works on exactly one row; zero or several selected rows only show a hint.
                if (dgvUserList.SelectedRows == null || dgvUserList.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneuserformodify, Resource.user, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                FileTransferServerUserList userList = (FileTransferServerUserList)dgvUserList.SelectedRows[0].Tag;

                // Copies made with the copy constructor keep the pre-dialog values, because the
                // dialog receives userList itself and may change its parameters.
                Hashtable hashtable = new Hashtable();
                foreach (object obj in userList.Parameters.Values)
                {
                    Parameter param = (Parameter)obj;
                    Parameter oldParam = new Parameter(param);
                    hashtable.Add(oldParam.Key, oldParam);
                }

                EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsAddUserList fauserlist = new EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsAddUserList(this, protocolConfigCtrlr, station, userList);
                // On OK, the selected row is refreshed from the parameters as the dialog left
                // them.
                if (fauserlist.ShowDialog() == DialogResult.OK)
                {
                    foreach (object obj in userList.Parameters.Values)
                    {
                        Parameter param = (Parameter)obj;
                        if (dgvUserList.Columns.Contains(param.Key))
                        {
                            dgvUserList.Rows[dgvUserList.SelectedRows[0].Index].Cells[param.Key].Value = param.CellValue;
                        }
                    }
                }
                else
                {                    
                    // On any other result, each parameter whose XmlInnerText differs from its
                    // snapshot is passed to ModifyParameter with the old value.
                    foreach (object obj in userList.Parameters.Values)
                    {
                        Parameter param = (Parameter)obj;
                        List<Parameter> parameterList = new List<Parameter>();
                        string oldValue = ((Parameter)hashtable[param.Key]).XmlInnerText;
                        if (param.XmlInnerText != oldValue)
                        {
                            userList.ModifyParameter(param, oldValue, out parameterList, UpdateType.INSERT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnDelUserList_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvUserList.SelectedRows == null || dgvUserList.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormoreuserfordelete, Resource.user, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The prompt is the two resource strings joined around the selected-row count, for
                // example 3 rows.
                if (MessageBox.Show(Resource.doyouwanttodelete + dgvUserList.SelectedRows.Count + Resource.users, Resource.user, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Rows are removed from last to first, because each removal shrinks
                    // SelectedRows; counting forward would skip or overrun entries.
                    for (int i = dgvUserList.SelectedRows.Count - 1; i > -1; i--)
                    {
                        FileTransferServerUserList userList = (FileTransferServerUserList)dgvUserList.SelectedRows[i].Tag;

                        // The element is deleted through the controller before its row leaves the
                        // grid. If this throws, the row stays and the loop stops.
                        protocolConfigCtrlr.DeleteElement(userList.Elementkey);

                        dgvUserList.Rows.Remove(dgvUserList.SelectedRows[i]);
                    }
                    ClearSelection(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
    }
}
