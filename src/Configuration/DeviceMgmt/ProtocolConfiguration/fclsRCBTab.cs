/*
 * Lists the station's report control blocks with one grid row per block, keeping the block itself
 * in the row's Tag. Each handler opens fclsReportControl, passing this tab, so that dialog can
 * reach the tab's public members. Grid columns are built once, from the first block shown and
 * ordered by RowColIndex. RefreshRow copies a block's name and its parameter cell values into the
 * matching columns. rptIDList and reportIdOfRcb are changed only through the three public
 * report-ID methods, which keep the two collections in step.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// The report-control tab of an IEC 61850 client station: its report control blocks in a
    /// read-only grid with add, modify and remove through the report-control dialog. It keeps the
    /// report IDs configured while it is open, and which report ID each block name was given, so
    /// that the dialog can refuse a second block with the same report ID.
    /// </summary>
    public class fclsRCBTab : Form
    {
        /// <summary>
        /// Name of the first column, which shows the block name rather than a parameter value.
        /// </summary>
        private const string colRCB = "colRCB";

        /// <summary>
        /// The report IDs of the blocks configured through this tab.
        /// </summary>
        public ArrayList rptIDList = new ArrayList();

        /// <summary>
        /// Maps a block name to its report ID, so removeReportId knows which entry of rptIDList to
        /// drop.
        /// </summary>
        private Hashtable reportIdOfRcb = new Hashtable();
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private IEC61850ClientStation station;

        private DataGridView dgvRCB;
        private FlowLayoutPanel panRCBBtns;

        public fclsRCBTab(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = (IEC61850ClientStation)station;
            InitializeComponent();
            // Without edit rights the add, modify and delete buttons are hidden, and the read-only
            // grid only displays.
            if (!ApplicationData.isConfEditable)
                panRCBBtns.Visible = false;
            DisplayRCB();
        }

        private void DisplayRCB()
        {
            // Columns are cleared as well, so AddRCB rebuilds them from the first block found.
            dgvRCB.Rows.Clear();
            dgvRCB.Columns.Clear();
            foreach (GenericObject child in station.ChildList)
            {
                // Both tests must pass before the cast: the element type must be RCB, and the
                // child must really be a ReportControlBlock.
                if (child.ElementType == ElementType.RCB && child is ReportControlBlock)
                    AddRCB((ReportControlBlock)child);
            }
        }

        public void AddRCB(ReportControlBlock rcb)
        {
            // Columns are made only for the first block added. Later blocks reuse them, and
            // RefreshRow fills only the parameters whose key has a column.
            if (dgvRCB.Columns.Count == 0)
            {
                dgvRCB.Columns.Add(colRCB, "RCB");
                // Scanning all parameters once for each index orders the columns by RowColIndex.
                // For example, parameters at 2, 0 and 1 give columns RCB, then 0, 1 and 2. A
                // parameter whose index is negative or not below Count gets no column.
                for (int i = 0; i < rcb.Parameters.Count; i++)
                {
                    foreach (Parameter param in rcb.Parameters.Values)
                    {
                        if (param.RowColIndex == i)
                            dgvRCB.Columns.Add(param.Key, param.HeaderText);
                    }
                }
            }
            int rowIndex = dgvRCB.Rows.Add();
            dgvRCB.Rows[rowIndex].Tag = rcb;
            RefreshRow(dgvRCB.Rows[rowIndex]);
            // Clears the selection on the new row, so Modify and Delete act only on rows the user
            // picked.
            dgvRCB.Rows[rowIndex].Selected = false;
        }

        private void RefreshRow(DataGridViewRow gridRow)
        {
            ReportControlBlock rcb = (ReportControlBlock)gridRow.Tag;
            gridRow.Cells[colRCB].Value = rcb.Name;
            foreach (Parameter param in rcb.Parameters.Values)
            {
                if (dgvRCB.Columns.Contains(param.Key))
                    gridRow.Cells[param.Key].Value = param.CellValue;
            }
        }

        /// <summary>
        /// Records a report ID as configured.
        /// </summary>
        public void insertRptId(string rptId)
        {
            rptIDList.Add(rptId);
        }

        /// <summary>
        /// Records which report ID a block name was given.
        /// </summary>
        public void insertReportId(string rcbName, string rptId)
        {
            reportIdOfRcb[rcbName] = rptId;
        }

        /// <summary>
        /// Forgets the report ID that a block name was given, as when the block changes or goes.
        /// </summary>
        public void removeReportId(string rcbName)
        {
            if (!reportIdOfRcb.ContainsKey(rcbName))
                return;
            // ArrayList.Remove drops only the first equal entry, so an ID recorded twice stays in
            // the list once.
            rptIDList.Remove(reportIdOfRcb[rcbName]);
            reportIdOfRcb.Remove(rcbName);
        }

        private void btnAddRCB_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog's result is not checked here.
                new fclsReportControl(this, protocolConfigCtrlr, station).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnModifyRCB_Click(object sender, EventArgs e)
        {
            try
            {
                // Modify needs exactly one selected row; the block to edit is read from that row's
                // Tag.
                if (dgvRCB.SelectedRows == null || dgvRCB.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectone + " " + Resource.rcb, Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataGridViewRow gridRow = dgvRCB.SelectedRows[0];
                // On OK, RefreshRow re-reads the values from the same block object held in the
                // row's Tag.
                if (new fclsReportControl(this, protocolConfigCtrlr, (ReportControlBlock)gridRow.Tag).ShowDialog() == DialogResult.OK)
                    RefreshRow(gridRow);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRemoveRCB_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvRCB.SelectedRows == null || dgvRCB.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectone + " " + Resource.rcb, Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The question ends with the number of selected rows; for example, two selected
                // rows give the delete text followed by 2.
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvRCB.SelectedRows.Count, Resource.rcb, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // Walks the selection from its last entry down, because each Rows.Remove also
                // shrinks SelectedRows and shifts its indexes.
                for (int i = dgvRCB.SelectedRows.Count - 1; i > -1; i--)
                {
                    ReportControlBlock rcb = (ReportControlBlock)dgvRCB.SelectedRows[i].Tag;
                    // The block is deleted from the configuration before its grid row is removed.
                    // If DeleteElement throws, that row and the rows not yet reached stay, and the
                    // error is shown.
                    protocolConfigCtrlr.DeleteElement(rcb.Elementkey);
                    dgvRCB.Rows.Remove(dgvRCB.SelectedRows[i]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private Button NewButton(string text, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// A read-only, full-row-select grid fills the form above a 35-pixel right-to-left strip.
        /// Because the buttons are added as delete, modify, add, they read add, modify, delete from
        /// left to right against the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvRCB = new DataGridView();
            this.dgvRCB.Name = "dgvRCB";
            this.dgvRCB.Dock = DockStyle.Fill;
            this.dgvRCB.ReadOnly = true;
            this.dgvRCB.AllowUserToAddRows = false;
            this.dgvRCB.AllowUserToDeleteRows = false;
            this.dgvRCB.RowHeadersVisible = false;
            this.dgvRCB.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvRCB.BackgroundColor = SystemColors.Control;

            this.panRCBBtns = new FlowLayoutPanel();
            this.panRCBBtns.Dock = DockStyle.Bottom;
            this.panRCBBtns.Height = 35;
            this.panRCBBtns.FlowDirection = FlowDirection.RightToLeft;
            this.panRCBBtns.Controls.Add(NewButton(Resource.delete, new EventHandler(btnRemoveRCB_Click)));
            this.panRCBBtns.Controls.Add(NewButton(Resource.modify, new EventHandler(btnModifyRCB_Click)));
            this.panRCBBtns.Controls.Add(NewButton(Resource.add, new EventHandler(btnAddRCB_Click)));

            this.Controls.Add(this.dgvRCB);
            this.Controls.Add(this.panRCBBtns);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(600, 400);
            this.Name = "fclsRCBTab";
            this.Text = "RCB";
        }
    }
}
