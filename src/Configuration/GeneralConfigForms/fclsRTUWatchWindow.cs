/*
 * Shows a grid of watched points, one row per key, and keeps a SortedList mapping each key to its
 * grid row index so later updates can find the row. The caller passes that list in and keeps the
 * same object, so every change the form makes is visible to the caller. fillRows adds rows and
 * entries, UpdateWatchPoint reads the map, the remove handlers delete entries and shift indices,
 * and closing the form empties it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace EasyConnect.Configuration.GeneralConfigForms
{
    internal partial class fclsRTUWatchWindow : Form
    {
        SortedList watchRowTagCollection = null;

        internal fclsRTUWatchWindow(SortedList<int, GlobalData.DBPoint> selectedRows, ref SortedList rowTagCollection)
        {
            InitializeComponent();
            watchRowTagCollection = rowTagCollection;
            fillRows(selectedRows);
        }

        /// <summary>
        /// Method to add watch rows
        /// </summary>
        private void fillRows(SortedList<int, GlobalData.DBPoint> rows)
        {
            int rowIndex;
            GlobalData.DBPoint point;
            foreach (int pkTagid in rows.Keys)
            {
                rowIndex = dgvWatchWindow.Rows.Add();
                // SortedList.Add throws on a key already present, and by then the empty grid row
                // has already been added.
                watchRowTagCollection.Add(pkTagid, rowIndex);
                point = rows[pkTagid];
                dgvWatchWindow.Rows[rowIndex].Cells[0].Value = point.gatewayPointID;
                dgvWatchWindow.Rows[rowIndex].Cells[1].Value = point.tagName;
                dgvWatchWindow.Rows[rowIndex].Cells[2].Value = point.value;
                dgvWatchWindow.Rows[rowIndex].Cells[3].Value = point.quality;
                dgvWatchWindow.Rows[rowIndex].Cells[4].Value = point.timeStamp;
                dgvWatchWindow.Rows[rowIndex].Selected = false; //Remove highlight
            }
        }

        public void AddRows(SortedList<int, GlobalData.DBPoint> rows)
        {
            fillRows(rows);
        }

        public void UpdateWatchPoint(int gatewayPointID, GlobalData.DBPoint point)
        {
            // Keys that have no watch row are ignored, so updates for unwatched points are
            // harmless.
            if (watchRowTagCollection.ContainsKey(gatewayPointID))
            {
                int rowIndex = Convert.ToInt32(watchRowTagCollection[gatewayPointID]);
                dgvWatchWindow.Rows[rowIndex].Cells[2].Value = point.value;
                dgvWatchWindow.Rows[rowIndex].Cells[3].Value = point.quality;
                dgvWatchWindow.Rows[rowIndex].Cells[4].Value = point.timeStamp;
            }
        }

        /// <summary>
        /// Event handler to dispose off alloacted collections
        /// </summary> 
        private void fclsWatchWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This clears the caller's list as well, since it is the same object passed to the
            // constructor.
            watchRowTagCollection.Clear();
        }

        /// <summary>
        /// Event handler to populate menu
        /// </summary> 
        private void dgvWatchWindow_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo test = dgvWatchWindow.HitTest(e.X, e.Y);

            // HitTest gives a RowIndex of -1 on the header or empty space, so only a right-click
            // on a data row selects it and opens the menu; the selection feeds conMnuRemove_Click.
            if (e.Button == MouseButtons.Right && test.RowIndex > -1)
            {
                dgvWatchWindow.Rows[test.RowIndex].Selected = true;
                contextMenuWatch.Show(dgvWatchWindow, e.Location);
            }
        }

        /// <summary>
        /// Event handler to remove watch rows
        /// </summary> 
        private void conMnuRemove_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgvWatchWindow.SelectedRows)
                {
                    GlobalData.DBPoint point = new GlobalData.DBPoint();
                    point.gatewayPointID = Convert.ToInt64(row.Cells[0].Value);
                    int rowIndex = row.Index;
                    // Finds the key mapped to this row; the break after Remove is required because
                    // continuing to enumerate a changed SortedList throws.
                    foreach (int pkTagid in watchRowTagCollection.Keys)
                    {
                        if ((int)watchRowTagCollection[pkTagid] == rowIndex)
                        {
                            watchRowTagCollection.Remove(pkTagid);
                            break;
                        }
                    }
                    dgvWatchWindow.Rows.Remove(row);
                    // The keys are copied first because assigning values changes the list while it
                    // is being enumerated. For grid rows 0, 1, 2 under keys A, B, C, removing row
                    // 1 drops B and moves C from 2 to 1, matching the grid.
                    foreach (object key in new ArrayList(watchRowTagCollection.Keys))
                    {
                        int index = (int)watchRowTagCollection[key];
                        if (index > rowIndex)
                            watchRowTagCollection[key] = index - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported to the user as a warning instead of being thrown to the
                // caller.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Event handler to remove all watch rows
        /// </summary> 
        private void conMnuRemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid and map are cleared together so no stale index survives for later
                // updates.
                dgvWatchWindow.Rows.Clear();
                watchRowTagCollection.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
