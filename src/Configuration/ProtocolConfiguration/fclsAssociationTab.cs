/*
 * Shows a DLMS slave station's associations in a read-only grid and lets the user add, modify or
 * delete them. Each grid row's Tag holds its DLMSSlaveAssociation, which the modify and delete
 * handlers read back, and addedObisList gathers the OBIS text of every row added. AddAssociation
 * is public, and the add dialog is handed this form. Deleting also strips that association's
 * permission entries from the station's objects, removes the element through the controller and
 * writes the new association count to the station's NASCN parameter.
 */
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

namespace EasyConnect.Configuration.ProtocolConfiguration
{
    public partial class fclsAssociationTab : Form
    {
        /// <summary>
        /// The station must be a DLMSSlaveStation, or the cast below throws InvalidCastException
        /// before the grid is filled.
        /// </summary>
        public fclsAssociationTab(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();

            // With editing off, all three buttons are hidden and, since the grid is read-only, the
            // form only displays.
            if (!ApplicationData.isConfEditable)
            {
                btnAddAssociation.Visible = false;
                btnDelAssociation.Visible = false;
                btnModAssociation.Visible = false;
            }

            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = (DLMSSlaveStation)station;
            DisplayAssociations();
            resource = new ResourceManager("EasyConnect.Configuration.ProtocolConfiguration.fclsAssociationTab",
            typeof(fclsAssociationTab).Assembly);
        }

        /// <summary>
        /// Clears the columns too, so the first AddAssociation call below rebuilds them from that
        /// association's parameters.
        /// </summary>
        private void DisplayAssociations()
        {
            dgvAssociation.Rows.Clear();
            dgvAssociation.Columns.Clear();

            // Only children that have ElementType.Association and are also DLMSSlaveAssociation
            // objects get a row; the rest are skipped.
            foreach (GenericObject objChild in station.ChildList)
            {
                if (objChild.ElementType == ElementType.Association)
                    if (objChild is DLMSSlaveAssociation association)
                        AddAssociation(association);
            }
        }

        /// <summary>
        /// Columns are built only while the grid has none, that is, from the first association
        /// added; later associations fill just the cells whose keys match those columns.
        /// </summary>
        public void AddAssociation(DLMSSlaveAssociation association)
        {
            //display columns on grid
            if (dgvAssociation.Columns.Count == 0)
            {
                // Orders columns by RowColIndex: for each i from 0 to Count-1 it adds every
                // parameter whose index equals i. Indexes 2, 0, 1 give columns in order 0, 1, 2; a
                // parameter whose index is outside that range gets no column.
                for (int i = 0; i < association.Parameters.Count; i++)
                {
                    foreach (Parameter parameter in association.Parameters.Values)
                    {
                        if (parameter.RowColIndex == i)
                            dgvAssociation.Columns.Add(parameter.Key, parameter.HeaderText);
                    }
                }
            }

            //create new row
            int rowIndex = dgvAssociation.Rows.Add();
            // The modify and delete handlers cast this Tag back to DLMSSlaveAssociation.
            dgvAssociation.Rows[rowIndex].Tag = association;

            //fill row for the properties which are defined in the grid
            foreach (Parameter parameter in association.Parameters.Values)
            {
                // A parameter without a column is not shown but is still checked for OBIS below.
                if (dgvAssociation.Columns.Contains(parameter.Key))
                    dgvAssociation.Rows[rowIndex].Cells[parameter.Key].Value = parameter.CellValue;

                // The raw XmlInnerText is stored, not the cell value; the delete handler removes
                // this same string.
                if (parameter.Key == "OBIS")
                    addedObisList.Add(parameter.XmlInnerText);
            }
            //clear selection on grid
            this.dgvAssociation.Rows[rowIndex].Selected = false;
        }

        /// <summary>
        /// Deselects every selected row when clearObjects is true; false does nothing.
        /// </summary>
        private void ClearSelection(bool clearObjects)
        {
            if (clearObjects)
            {
                if (this.dgvAssociation.SelectedRows != null)
                {
                    foreach (DataGridViewRow row in this.dgvAssociation.SelectedRows) row.Selected = false;
                }
            }
        }

        /// <summary>
        /// Opens the add dialog modally; any exception while building or showing it is reported in
        /// a message box.
        /// </summary>
        private void btnAddAssociation_Click(object sender, EventArgs e)
        {
            try
            {
                fclsAssociation fclsassociation = new fclsAssociation(this, protocolConfigCtrlr, station, ElementType.Association);
                fclsassociation.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Needs exactly one selected row; zero or several rows give the same prompt.
        /// </summary>
        private void btnModifyAssociation_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvAssociation.SelectedRows == null || this.dgvAssociation.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectoneassociation, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (this.dgvAssociation.SelectedRows != null && this.dgvAssociation.SelectedRows.Count == 1)
                {

                    DLMSSlaveAssociation association = (DLMSSlaveAssociation)this.dgvAssociation.SelectedRows[0].Tag;
                    // Association number 1 is refused here before any snapshot or editor is made.
                    if (association.AsociationNo == 1)//For Security Purpose
                    {
                        MessageBox.Show(Resource.youcannotmodifythedefaultassociation, Resource.association, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Snapshot keyed by parameter Key, each entry a new Parameter built from the
                    // current one, taken before the editor opens so a cancel can be compared
                    // against it.
                    Hashtable ht = new Hashtable();

                    foreach (Parameter itemParam in association.Parameters.Values)
                    {
                        Parameter ncParameter = new Parameter(itemParam);
                        ht.Add(ncParameter.Key, ncParameter);
                    }

                    fclsModifyAssociation frmPropertyEditor = new fclsModifyAssociation(protocolConfigCtrlr, station, association);

                    // On OK the association is saved and the selected row's cells are refreshed,
                    // only for parameters that have a column.
                    if (frmPropertyEditor.ShowDialog() == DialogResult.OK)
                    {
                        association.Save(station, true);
                        foreach (Parameter item in association.Parameters.Values)
                        {
                            if (this.dgvAssociation.Columns.Contains(item.Key))
                                this.dgvAssociation.Rows[this.dgvAssociation.SelectedRows[0].Index].Cells[item.Key].Value = item.CellValue;
                        }
                    }
                    else
                    {
                        // On any other result, each parameter whose XmlInnerText now differs from
                        // the snapshot is set back to the old text through ModifyParameter.
                        foreach (Parameter itemParam in association.Parameters.Values)
                        {
                            List<Parameter> affectedParameters;
                            Parameter ncParameter = itemParam;
                            string strPastValue = ((Parameter)ht[ncParameter.Key]).XmlInnerText;
                            if (ncParameter.XmlInnerText != strPastValue)
                            {
                                association.ModifyParameter(ncParameter, strPastValue, out affectedParameters, UpdateType.INSERT);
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

        /// <summary>
        /// Deletes the selected associations after a confirmation, with a progress form shown
        /// during the loop.
        /// </summary>
        private void btnDelAssociation_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dgvAssociation.SelectedRows == null || this.dgvAssociation.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormoreassociationtodelete, Resource.association, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The confirmation text includes the number of selected rows.
                if (MessageBox.Show(Resource.doyouwanttodelete + this.dgvAssociation.SelectedRows.Count + Resource.associations, Resource.association, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    int progressNum = 1;
                    int totalSelected = this.dgvAssociation.SelectedRows.Count;
                    // Walks the selection from the end; as each removal shrinks SelectedRows,
                    // positions 0 to i-1 still point at rows not yet handled.
                    for (int i = this.dgvAssociation.SelectedRows.Count - 1; i > -1; i--)
                    {
                        var association = (DLMSSlaveAssociation)this.dgvAssociation.SelectedRows[i].Tag;
                        // Association number 1 is the default and is never deleted here. With
                        // several rows selected the user can skip it and go on, or cancel. Rows
                        // already removed before the cancel stay deleted, and NASCN is still
                        // updated for them.
                        if (association.AsociationNo == 1)//For Security Purpose
                        {
                            // This count is the current selection, already reduced by rows
                            // removed. With three rows selected and the default at position 0,
                            // rows 2 and 1 go first, the count is then 1, so the single-row
                            // message shows and the loop stops.
                            if (this.dgvAssociation.SelectedRows.Count > 1)
                            {
                                if (MessageBox.Show(Resource.youcannotdeletethedefaultassociation + Resource.pressyestodeleterestoftheselectedassociationsnotocancel, Resource.association, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                                    continue;
                                break;
                            }
                            else
                            {
                                MessageBox.Show(Resource.youcannotdeletethedefaultassociation, Resource.association, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                        }
                        // Percent done for this row. For example, with 4 selected rows the bar
                        // shows 25, 50, 75 and 100. The denominator is the selection count taken
                        // before the loop.
                        fclsPrgBar.UpdateProgress(Resource.deletingassociation, progressNum * 100 / totalSelected);
                        progressNum++;

                        // The OBIS parameter is read through the Parameters indexer and cast; only
                        // one matching entry is removed from the list.
                        this.addedObisList.Remove(((Parameter)(association.Parameters["OBIS"])).XmlInnerText);
                        // Order per row: permissions are stripped from the station's objects, the
                        // element is deleted through the controller, the grid row is removed, then
                        // the station's counter drops by one.
                        delPermForObjects(association);
                        this.protocolConfigCtrlr.DeleteElement(association.Elementkey);
                        this.dgvAssociation.Rows.Remove(this.dgvAssociation.SelectedRows[i]);
                        station.noOfAssociations--;
                    }

                    List<Parameter> affectedParameters = new List<Parameter>();
                    // Runs once after the loop with whatever count remains, even if the loop
                    // stopped at the default association without removing anything.
                    this.protocolConfigCtrlr.ModifyParameter(station.Elementkey, (Parameter)(station.Parameters["NASCN"]), station.noOfAssociations.ToString(), out affectedParameters, UpdateType.MODIFY);

                    ClearSelection(true);

                    fclsPrgBar.CloseProgressBarForm();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Builds the permission key from the association number, so association 3 gives "PERM3".
        /// The association's parent must be a DLMSSlaveStation; each of its children with
        /// ElementType.Object has that key removed and is then saved through the controller.
        /// </summary>
        private void delPermForObjects(DLMSSlaveAssociation association)
        {
            string strAssoc = "PERM" + association.AsociationNo.ToString();
            foreach (GenericObject objChild in ((DLMSSlaveStation)association.Parent).ChildList)
            {
                if (objChild.ElementType == ElementType.Object)
                {
                    ((DLMSSlaveObjects)objChild).removePermForAddedAssociation((DLMSSlaveObjects)objChild, strAssoc);
                    this.protocolConfigCtrlr.SaveElement(objChild.Parent, objChild, true);
                }
            }
        }
    }
}
