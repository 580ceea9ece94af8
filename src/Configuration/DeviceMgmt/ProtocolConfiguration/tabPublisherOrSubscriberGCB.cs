/*
 * Shows the GCB children of one station in a read-only grid and lets the user add, modify and
 * remove them through publisher or subscriber dialogs chosen by the station's or GCB's type. The
 * constructor fills the grid through DisplayGCB, which calls AddGCB for each GCB; AddGCB is
 * public, and the add and modify dialogs are handed this form. Each grid row's Tag holds its GCB
 * object, and the modify and remove handlers read the GCB back from the selected rows. Changes to
 * the model go through protocolConfigCtrlr, and the grid is then updated in place rather than
 * rebuilt.
 */
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.GlobalData;
using System;
using System.Windows.Forms;


namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class tabPublisherOrSubscriberGCB : Form
    {
        /// <summary>
        /// Both fields are set once in the constructor and are used by every handler afterwards.
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrlr;
        Station station;

        public tabPublisherOrSubscriberGCB(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();
            // When configuration is not editable, all three buttons are hidden. The grid is
            // read-only as well, so the right-click help menu is the only action left.
            if (!ApplicationData.isConfEditable)
            {
                btnAddGCB.Visible = false;
                btnDelGCB.Visible = false;
                btnModifyGCB.Visible = false;
            }
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            // This must run after station is assigned, because DisplayGCB reads station.ChildList.
            DisplayGCB();
        }

        private void DisplayGCB()
        {
            dgvGCB.Rows.Clear();
            // Columns are cleared too, so the next AddGCB call rebuilds them from the first GCB it
            // receives.
            dgvGCB.Columns.Clear();            

            foreach (GenericObject gObject in station.ChildList)
            {
                // A child is shown only if its ElementType is GCB and it also casts to GCB.
                if (gObject.ElementType == ElementType.GCB && gObject as GCB != null)
                {
                    AddGCB(gObject as GCB);
                }
            }
        }

        public void AddGCB(GCB gcb)
        {
            // Columns are built only once, from the first GCB added, and are ordered by each
            // parameter's RowColIndex. For example, keys with indexes 2, 0 and 1 become columns in
            // the order 0, 1, 2. A parameter whose index is at least Parameters.Count never
            // becomes a column.
            if (dgvGCB.Columns.Count == 0)
            {
                for (int i = 0; i < gcb.Parameters.Count; i++)
                {
                    foreach (var param in gcb.Parameters.Values)
                    {
                        Parameter parameter = (Parameter)param;
                        if (parameter.RowColIndex == i)
                        {
                            dgvGCB.Columns.Add(parameter.Key, parameter.HeaderText);
                        }
                    }
                }
            }

            int gcbIndex = dgvGCB.Rows.Add();
            // The Tag links the row back to its GCB, and the modify and remove handlers depend on
            // it.
            dgvGCB.Rows[gcbIndex].Tag = gcb;

            // Only parameters whose key matches an existing column are shown. Extra keys on later
            // GCBs are silently ignored.
            foreach (var param in gcb.Parameters.Values)
            {
                Parameter parameter = (Parameter)param;
                if (dgvGCB.Columns.Contains(parameter.Key))
                {
                    dgvGCB.Rows[gcbIndex].Cells[parameter.Key].Value = parameter.CellValue;
                }
            }

            // The new row is left unselected, so modify and remove act only on rows the user
            // picks.
            dgvGCB.Rows[gcbIndex].Selected = false;
        }

        private void btnAddGCB_Click(object sender, EventArgs e)
        {
            try
            {
                #region IEC61850 PUBLISHER STATION
                // The station's runtime type decides which dialog opens. If the station is neither
                // type, the click does nothing.
                if (station as IEC61850ClientGOOSEPublisherStation != null)
                {
                    // A dialog opens only if the station already has at least one row child of the
                    // matching kind. Otherwise a message explains that rows are needed.
                    bool hasGCBDSRows = false;
                    foreach (GenericObject gcbdsElement in station.ChildList)
                    {
                        GenericObject gObject = gcbdsElement;
                        if(gObject as IEC61850ClientPublisherRow != null)
                        {
                            hasGCBDSRows = true;
                            break;
                        }
                    }
                    if(hasGCBDSRows)
                    {
                        fclsIEC61850PublisherGCB fm = new fclsIEC61850PublisherGCB(this, protocolConfigCtrlr, station);
                        fm.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(station.Name + " " + Resource.notcontainrows + "\n " + Resource.toaddgcbdatasetelementsitshouldcontainrows, Resource.norows, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                #endregion IEC61850 PUBLISHER STATION

                #region IEC61850 SUBSCRIBER STATION
                else if(station as IEC61850ServerSubscriberStation != null)
                {
                    bool hasGCBDSRows = false;
                    foreach (GenericObject gcbdsElement in station.ChildList)
                    {
                        GenericObject gObject = gcbdsElement;
                        if (gObject as IEC61850ServerSubscriberRow != null)
                        {
                            hasGCBDSRows = true;
                            break;
                        }
                    }
                    if (hasGCBDSRows)
                    {
                        fclsIEC61850SubscriberGCB fm = new fclsIEC61850SubscriberGCB(this, protocolConfigCtrlr, station);
                        fm.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(station.Name + " " + Resource.notcontainrows + "\n " + Resource.toaddgcbdatasetelementsitshouldcontainrows, Resource.norows, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                #endregion IEC61850 SUBSCRIBER STATION

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnModifyGCB_Click(object sender, EventArgs e)
        {
            try
            {
                // Exactly one row must be selected, because the dialog edits a single GCB.
                if (dgvGCB.SelectedRows == null || dgvGCB.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectonegcbformodify, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                GCB gcb = (GCB)dgvGCB.SelectedRows[0].Tag;             

                // Show GCB Config Form
                DialogResult result = DialogResult.Cancel;

                #region IEC61850 PUBLISHER GCB
                if (gcb as IEC61850ClientGOOSEPublisherGCB != null)
                {
                    fclsIEC61850PublisherGCB fm = new fclsIEC61850PublisherGCB(this, protocolConfigCtrlr, gcb);
                    result = fm.ShowDialog();
                }
                #endregion IEC61850 PUBLISHER GCB

                #region IEC61850 SUBSCRIBER GCB
                else if(gcb as IEC61850ServerSubscriberGCB != null)
                {
                    fclsIEC61850SubscriberGCB fm = new fclsIEC61850SubscriberGCB(this, protocolConfigCtrlr, gcb);
                    result = fm.ShowDialog();
                }
                #endregion IEC61850 SUBSCRIBER GCB

                // On OK, the selected row's cells are refreshed from the GCB's parameters. Any
                // parameter without a column is ignored.
                if(result == DialogResult.OK)
                {
                    foreach (var param in gcb.Parameters.Values)
                    {
                        Parameter parameter = (Parameter)param;
                        if (dgvGCB.Columns.Contains(parameter.Key))
                        {
                            dgvGCB.Rows[dgvGCB.SelectedRows[0].Index].Cells[parameter.Key].Value = parameter.CellValue;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void btnRemoveGCB_Click(object sender, EventArgs e)
        {
            try
            {
                // One or more selected rows are accepted, and the confirmation message shows the
                // count.
                if (dgvGCB.SelectedRows == null || dgvGCB.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.selectonegcbforremove, Resource.gcb, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult result = MessageBox.Show(Resource.doyouwanttodelete + dgvGCB.SelectedRows.Count + Resource.gcbs, Resource.gcb, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The loop runs from last to first, because removing a row shrinks
                    // SelectedRows. With three rows selected, it visits indexes 2, 1 and 0, so no
                    // index goes out of range.
                    for (int i = dgvGCB.SelectedRows.Count - 1; i > -1; i--)
                    {
                        GCB gcb = (GCB)dgvGCB.SelectedRows[i].Tag;

                        // The element is deleted from the controller before its row is removed. If
                        // DeleteElement throws, that row stays and the loop stops, but rows
                        // already processed are gone.
                        protocolConfigCtrlr.DeleteElement(gcb.Elementkey);
                        dgvGCB.Rows.Remove(dgvGCB.SelectedRows[i]);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void dgvGCB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest gives RowIndex -1 for the header or empty space, and those clicks show
                // no menu.
                var info = dgvGCB.HitTest(e.X, e.Y);

                if (e.Button == MouseButtons.Right && info.RowIndex > -1)
                {
                    // The help id is looked up with ElementType.PublisherGCB, whether the station
                    // is a publisher or a subscriber.
                    HelpMapIds helpMapId = EasyConnectHelp.GetHelpMapId(station.ProtocolType, ElementType.PublisherGCB);

                    // The menu appears only when a help topic exists for this protocol.
                    if (helpMapId != HelpMapIds.NULL)
                    {
                        ContextMenu m = new ContextMenu();
                        MenuItem helpMenuItem = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                        // The Tag carries the help id to helpMenuItem_OnClick.
                        helpMenuItem.Tag = helpMapId;
                        m.MenuItems.Add(helpMenuItem);
                        m.Show(this.dgvGCB, e.Location);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem menuItem = (MenuItem)sender;
                // A null Tag means no help id was attached, so no help is shown.
                if (menuItem.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)menuItem.Tag);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
