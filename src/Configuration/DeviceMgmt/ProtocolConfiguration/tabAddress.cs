/*
 * Shows a station's Address children in a read-only grid and lets the user add, edit or delete
 * them through dialogs and the protocol configuration controller. DisplayAddress clears the grid
 * and passes each Address child to AddAddress, which builds the columns from the first address it
 * sees and then appends one row whose Tag holds the Address object. The modify and remove handlers
 * read that Tag back from the selected rows, so every row must keep its Tag for them to work. When
 * configuration editing is off, the three buttons are hidden and the grid is display-only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using EasyConnect;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class tabAddress : Form
    {
        /// <summary>
        /// Controller passed to the address dialogs and used to delete addresses by element key.
        /// </summary>
        private ProtocolConfigCtrlr protocolConfigCtrlr = null;
        /// <summary>
        /// Station whose ChildList supplies the rows; it must be set before DisplayAddress runs in
        /// the constructor.
        /// </summary>
        private Station station = null;
        /// <summary>
        /// Key of the first column, which shows each Address's Name rather than a parameter value.
        /// </summary>
        private const string colAddress = "colAddress";
        private const string colAddressText = "Address";

        // To resolve the resources
        private System.Resources.ResourceManager resource;

        public tabAddress(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();

            // Runs after InitializeComponent because the buttons exist only once it has run;
            // hiding them leaves no way to start an add, modify or remove.
            if (!ApplicationData.isConfEditable)
            {
                btnAddAddress.Visible = false;
                btnModifyAddress.Visible = false;
                btnRemoveAddress.Visible = false;
            }

            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;

            // The fields are assigned first because DisplayAddress reads station.
            DisplayAddress();

			resource = new System.Resources.ResourceManager("EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.tabAddress", typeof(tabAddress).Assembly);
        }

        private void DisplayAddress()
        {
            // Columns are cleared too, so AddAddress rebuilds them from the first address found; a
            // station with no addresses leaves an empty grid with no columns.
            dgvAddress.Rows.Clear();
            dgvAddress.Columns.Clear();

            foreach (GenericObject go in station.ChildList)
            {
                // The ElementType test picks the address entries, and the type test guards the
                // cast.
                if ((go.ElementType == ElementType.Address) && (go is Address))
                {
                    AddAddress((Address)go);
                }
            }
        }

        /// <summary>
        /// Appends one row for addrObj and, on the first call after the grid was cleared, also
        /// builds the columns.
        /// </summary>
        public void AddAddress(Address addrObj)
        {
            Parameter param;
            int index;
            // Only the first address shapes the columns, so a later address's parameters whose
            // keys are not among them are left out of its row by the Contains check below.
            if (dgvAddress.Columns.Count == 0)
            {
                dgvAddress.Columns.Add(colAddress, colAddressText);
                // Orders the parameter columns by RowColIndex: pass j adds every parameter whose
                // index equals j, so indexes 0 to Count-1 are covered; a parameter with an index
                // outside that range gets no column, and two parameters sharing an index each get
                // one.
                for (int j = 0; j < addrObj.Parameters.Count; j++)
                {
                    foreach (Object obj in addrObj.Parameters.Values)
                    {
                        param = (Parameter)obj;
                        if (param.RowColIndex == j)
                        {
                            dgvAddress.Columns.Add(param.Key, param.HeaderText);
                        }
                    }
                }
                // Called only once columns exist, so the division by Columns.Count inside never
                // sees zero.
                SetDataGridViewColumnWidth(dgvAddress);
            }
            index = dgvAddress.Rows.Add();
            // The modify and remove handlers cast this Tag back to Address.
            dgvAddress.Rows[index].Tag = addrObj;
            dgvAddress.Rows[index].Cells[colAddress].Value = addrObj.Name;
            foreach (Object obj in addrObj.Parameters.Values)
            {
                param = (Parameter)obj;
                if (dgvAddress.Columns.Contains(param.Key))
                {
                    dgvAddress.Rows[index].Cells[param.Key].Value = param.CellValue;
                }
            }

            // Leaves the new row unselected so the buttons act only on rows the user picks.
            dgvAddress.Rows[index].Selected = false;
        }

        /// <summary>
        /// Widens the columns evenly only when together they are narrower than the grid. For
        /// example, a 600 px grid with three 100 px columns (300 in total) gives each column 600 /
        /// 3 = 200 px, while columns that already fill the grid keep their widths. The integer
        /// division drops any remainder.
        /// </summary>
        public void SetDataGridViewColumnWidth(DataGridView dgv)
        {
            int colWidth = 0;
            DataGridViewColumn col;
            foreach (Object obj in dgv.Columns)
            {
                col = (DataGridViewColumn)obj;
                colWidth += col.Width;
            }
            if (colWidth < dgv.Width)
            {
                int newColWidth = dgv.Width / dgv.Columns.Count;
                foreach (Object obj in dgv.Columns)
                {
                    col = (DataGridViewColumn)obj;
                    col.Width = newColWidth;
                }
            }
        }

        private void btnAddAddress_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets this tab and the station; nothing here refreshes the grid after
                // the dialog closes.
                fclsAddress frmAddress = new fclsAddress(this, protocolConfigCtrlr, station);
                frmAddress.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnModifyAddress_Click(object sender, EventArgs e)
        {
            try
            {
                // Editing needs exactly one selected row; zero or several rows show a message and
                // stop.
                if (dgvAddress.SelectedRows == null || dgvAddress.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectoneaddressformodify, Resource.address, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Address addrObj = (Address)dgvAddress.SelectedRows[0].Tag;
                // Records each parameter, keyed by Key, through the Parameter(Parameter)
                // constructor before the dialog runs, so that a cancelled edit can be rolled back
                // against these entries.
                Hashtable htOldParams = new Hashtable();
                Parameter param, clonedParam;
                foreach (Object obj in addrObj.Parameters.Values)
                {
                    param = (Parameter)obj;
                    clonedParam = new Parameter(param);
                    htOldParams.Add(clonedParam.Key, clonedParam);
                }

                fclsAddress frmAddress = new fclsAddress(this, protocolConfigCtrlr, addrObj);
                // The dialog is given addrObj itself, so its parameters may already hold new
                // values when it returns.
                if (frmAddress.ShowDialog() == DialogResult.OK)
                {
                    // Change only the grid values
                    foreach (Object obj in addrObj.Parameters.Values)
                    {
                        param = (Parameter)obj;
                        if (dgvAddress.Columns.Contains(param.Key))
                        {
                            // Only parameters that have a column are written; the Name column is
                            // not rewritten.
                            dgvAddress.Rows[dgvAddress.SelectedRows[0].Index].Cells[param.Key].Value = param.CellValue;
                        }
                    }
                }
                else
                {
                    // On any result other than OK, each parameter whose XmlInnerText differs from
                    // its recorded text is set back through ModifyParameter with the old text. The
                    // returned reqParams list is not used. The grid needs no update here because
                    // its cells were not changed.
                    foreach (Object obj in addrObj.Parameters.Values)
                    {
                        param = (Parameter)obj;
                        List<Parameter> reqParams = new List<Parameter>();
                        String oldInnerText = ((Parameter)htOldParams[param.Key]).XmlInnerText;
                        //restore the undo changes
                        if (param.XmlInnerText != oldInnerText)
                        {
                            addrObj.ModifyParameter(param, oldInnerText, out reqParams, UpdateType.MODIFY);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnRemoveAddress_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Removal needs at least one selected row.
                    if (dgvAddress.SelectedRows == null || dgvAddress.SelectedRows.Count < 1)
                    {
                        MessageBox.Show(Resource.pleaseselectoneormoreaddressfordelete, Resource.address, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // The prompt joins resource strings around the selected-row count; only Yes
                    // deletes.
                    if (MessageBox.Show(Resource.doyouwanttodelete + dgvAddress.SelectedRows.Count + Resource.addresss, Resource.address, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Address addrObj;
                        // Walks from the last selected row down, because removing a row from the
                        // grid also drops it from SelectedRows; counting down keeps index i on a
                        // row not yet handled.
                        for (int i = (dgvAddress.SelectedRows.Count - 1); i > -1; i--)
                        {
                            addrObj = (Address)dgvAddress.SelectedRows[i].Tag;
                            // The element is deleted through the controller before its row goes,
                            // so if DeleteElement throws, that row and the rows the loop has not
                            // reached stay in the grid, and the inner catch reports the error.
                            protocolConfigCtrlr.DeleteElement(addrObj.Elementkey);

                            dgvAddress.Rows.Remove(dgvAddress.SelectedRows[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
