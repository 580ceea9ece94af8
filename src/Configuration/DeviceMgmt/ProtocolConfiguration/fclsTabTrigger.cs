/*
 * A borderless form shows a station's triggers in one grid and the trigger actions of those
 * triggers in a second grid, each row holding its model object in Tag. Construction fills both
 * grids from station.ChildList, and clicking a row in either grid selects the related rows in the
 * other. The add and modify buttons open a TriggerOrTriggerAction dialog, and the delete buttons
 * call protocolConfigCtrlr.DeleteElement and remove the grid rows. Every event handler shows any
 * exception in a warning box instead of letting it escape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsTabTrigger : Form
    {
        /// <summary>
        /// InitializeComponent must run first because it creates the grids and panels that the
        /// Display methods and the visibility checks use.
        /// </summary>
        public fclsTabTrigger(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            InitializeComponent();
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            DisplayTrigger();
            DisplayTriggerAction();
            // When configuration is not editable only the button panels are hidden; the grids stay
            // readable and clickable, so cross-selection still works.
            if(!ApplicationData.isConfEditable)
            {
                panTriggerBtns.Visible = false;
                panTriggerActBtns.Visible = false;
            }
        }

        /// <summary>
        /// To show the station triggers
        /// </summary>
        private void DisplayTrigger()
        {
            // Columns are cleared as well as rows, so AddTrigger rebuilds the column set from the
            // first trigger it receives.
            dgvTrigger.Rows.Clear();
            dgvTrigger.Columns.Clear();
            foreach (GenericObject o in station.ChildList)
            {
                // Both checks are needed: an element marked as Trigger that is not a Trigger
                // instance is skipped instead of failing the cast.
                if (o.ElementType == ElementType.Trigger && o is Trigger)
                {
                    AddTrigger((Trigger)o);
                }
            }
        }
        /// <summary>
        /// To Show the station trigger actions
        /// </summary>
        private void DisplayTriggerAction()
        {
            dgvTriggerAct.Rows.Clear();
            dgvTriggerAct.Columns.Clear();
            // Actions are listed grouped by their trigger, in the order the triggers and their
            // children appear in ChildList.
            foreach (GenericObject o in station.ChildList)
            {
                if (o.ElementType == ElementType.Trigger && o is Trigger)
                {
                    foreach (GenericObject triggerAct in o.ChildList)
                    {
                        // Only children that are TriggerAction instances of type TriggerAction are
                        // shown; other children of a trigger are ignored.
                        if (triggerAct.ElementType == ElementType.TriggerAction && triggerAct is TriggerAction)
                            AddTriggerAction((TriggerAction)triggerAct);
                    }
                }
            }
        }
        /// <summary>
        /// To Add trigger
        /// </summary>
        /// <param name="trigger"></param>
        public void AddTrigger(Trigger trigger)
        {
            // Columns come only from the first trigger added while the grid has no columns; later
            // triggers fill only the cells whose keys match those columns.
            if (dgvTrigger.Columns.Count == 0)
            {
                // The outer loop orders columns by RowColIndex: for parameters with indexes 2, 0,
                // 1 the columns are added as 0, 1, 2. A parameter whose index is negative or not
                // below Parameters.Count gets no column, and this loop runs Count times Count
                // iterations.
                for (int i = 0; i < trigger.Parameters.Count; i++)
                {
                    foreach (Object o in trigger.Parameters.Values)
                    {
                        Parameter pm = (Parameter)o;
                        if(pm.RowColIndex == i)
                            dgvTrigger.Columns.Add(pm.Key, pm.HeaderText);
                    }
                }
            }
            // Rows.Add returns the new row's index. Tag keeps the Trigger so the click, modify and
            // delete handlers can cast it back from the row.
            int rowIndex = dgvTrigger.Rows.Add();
            dgvTrigger.Rows[rowIndex].Tag = trigger;
            foreach (Object o in trigger.Parameters.Values)
            {
                Parameter pm = (Parameter)o;
                // Parameters with no matching column are skipped, which keeps Cells[pm.Key] from
                // throwing for keys the first trigger did not have.
                if (dgvTrigger.Columns.Contains(pm.Key))
                    dgvTrigger.Rows[rowIndex].Cells[pm.Key].Value = pm.CellValue;
            }
            // A newly added row may become selected, and the modify and delete handlers act on the
            // selection, so each new row is deselected.
            dgvTrigger.Rows[rowIndex].Selected = false;
        }
        /// <summary>
        /// To Add trigger action
        /// </summary>
        /// <param name="triggerAct"></param>
        public void AddTriggerAction(TriggerAction triggerAct)
        {
            // The first two columns are fixed: the parent trigger's name and the action's name.
            // Parameter columns follow, so parameters with indexes 0 and 1 become grid columns 2
            // and 3.
            if (dgvTriggerAct.Columns.Count == 0)
            {
                dgvTriggerAct.Columns.Add(colTriggerName, colTriggerText);
                dgvTriggerAct.Columns.Add(colTriggerActName, colTriggerActText);
                for (int i = 0; i < triggerAct.Parameters.Count; i++)
                {
                    foreach (Object o in triggerAct.Parameters.Values)
                    {
                        Parameter pm = (Parameter)o;
                        if (pm.RowColIndex == i)
                            dgvTriggerAct.Columns.Add(pm.Key, pm.HeaderText);
                    }
                }
            }
            int rowIndex = dgvTriggerAct.Rows.Add();
            dgvTriggerAct.Rows[rowIndex].Tag = triggerAct;
            // Parent must be set on every listed action, since its Name is read for the first
            // column.
            dgvTriggerAct.Rows[rowIndex].Cells[colTriggerName].Value = triggerAct.Parent.Name;
            dgvTriggerAct.Rows[rowIndex].Cells[colTriggerActName].Value = triggerAct.Name;
            foreach (Object o in triggerAct.Parameters.Values)
            {
                Parameter pm = (Parameter)o;
                if (dgvTriggerAct.Columns.Contains(pm.Key))
                    dgvTriggerAct.Rows[rowIndex].Cells[pm.Key].Value = pm.CellValue;
            }
            dgvTriggerAct.Rows[rowIndex].Selected = false;
        }
        /// <summary>
        /// To clear the selected trigger and trigger action rows
        /// </summary>
        /// <param name="clearTrigger"></param>
        /// <param name="clearTriggerAction"></param>
        private void ClearSelection(bool clearTrigger, bool clearTriggerAction)
        {
            // Each flag picks a grid independently; the load handler and both delete handlers pass
            // true for both.
            if (clearTrigger && dgvTrigger.SelectedRows != null)
            {
                foreach (Object o in dgvTrigger.SelectedRows)
                {
                    DataGridViewRow row = (DataGridViewRow)o;
                    row.Selected = false;
                }
            }
            if (clearTriggerAction && dgvTriggerAct.SelectedRows != null)
            {
                foreach (Object o in dgvTriggerAct.SelectedRows)
                {
                    DataGridViewRow row = (DataGridViewRow)o;
                    row.Selected = false;
                }
            }
        }
        /// <summary>
        /// To select trigger action row of trigger
        /// </summary>
        /// <param name="trigger"></param>
        private void SelectTriggerActionOfTrigger(Trigger trigger)
        {
            // Every row is set, true for actions in the trigger's ChildList and false otherwise,
            // so this replaces the earlier selection instead of adding to it. The cast relies on
            // every row Tag being a TriggerAction from AddTriggerAction.
            foreach (DataGridViewRow row in dgvTriggerAct.Rows)
            {
                TriggerAction triggerAction = (TriggerAction)row.Tag;
                row.Selected = trigger.ChildList.Contains(triggerAction);
            }
            // Scrolls so that a selected row is the first one displayed; when the trigger has no
            // actions nothing is selected and the scroll position is unchanged.
            if (dgvTriggerAct.SelectedRows != null && dgvTriggerAct.SelectedRows.Count > 0)
                dgvTriggerAct.FirstDisplayedScrollingRowIndex = dgvTriggerAct.SelectedRows[0].Index;
        }
        /// <summary>
        /// To select trigger of trigger acton 
        /// </summary>
        /// <param name="triggerAction"></param>
        private void SelectTriggerOfTriggerAction(TriggerAction triggerAction)
        {
            foreach (DataGridViewRow row in dgvTrigger.Rows)
            {
                Trigger trigger = (Trigger)row.Tag;
                // Compares Parent with the row's Trigger by reference, so at most the row whose
                // Tag is that exact object ends up selected.
                row.Selected = triggerAction.Parent == trigger;
            }
            if (dgvTrigger.SelectedRows != null && dgvTrigger.SelectedRows.Count > 0)
                dgvTrigger.FirstDisplayedScrollingRowIndex = dgvTrigger.SelectedRows[0].Index;
        }

        #region control events
        /// <summary>
        /// To clear the selected trigger and trigger action rows
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void fclsTabTrigger_Load(object sender, EventArgs e)
        {
            try
            {
                // Clears any row the grids may have selected while being shown, so the user starts
                // with no selection.
                ClearSelection(true, true);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle add trigger
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void btnAddTrigger_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is given the station as the parent element and ElementType.Trigger as
                // the kind to create; its dialog result is not checked here.
                TriggerOrTriggerAction triggerOrAction = new TriggerOrTriggerAction(this, protocolConfigCtrlr, station, ElementType.Trigger);
                triggerOrAction.ShowDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle modify trigger
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void btnModifyTrigger_Click(object sender, EventArgs e)
        {
            try
            {
                // Modify needs exactly one selected row; zero or several rows stop here with a
                // message.
                if (dgvTrigger.SelectedRows == null || dgvTrigger.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectonetriggerformodify, Resource.trigger, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Trigger trigger = (Trigger)dgvTrigger.SelectedRows[0].Tag;
                //for update purpose if cancel is clicked
                Hashtable toupdateHT = new Hashtable();
                // Each parameter is copied with the Parameter copy constructor and stored by Key,
                // so the values from before the dialog survive whatever the dialog writes into the
                // live parameters. Hashtable.Add throws on a duplicate key, which ends in the
                // catch below.
                foreach (Object o in trigger.Parameters.Values)
                {
                    Parameter p = (Parameter)o;
                    Parameter value = new Parameter(p);
                    toupdateHT.Add(value.Key, value);
                }
                TriggerOrTriggerAction triggerOrAction = new TriggerOrTriggerAction(this, protocolConfigCtrlr, station, trigger);
                // On OK the selected row is refreshed from the now changed parameters, again only
                // for keys that have a column.
                if (triggerOrAction.ShowDialog() == DialogResult.OK)
                {
                    foreach (Object o in trigger.Parameters.Values)
                    {
                        Parameter pm = (Parameter)o;
                        if (dgvTrigger.Columns.Contains(pm.Key))
                            dgvTrigger.Rows[dgvTrigger.SelectedRows[0].Index].Cells[pm.Key].Value = pm.CellValue;
                    }
                }
                else
                {
                    // On any other result each parameter whose XmlInnerText differs from the
                    // snapshot is written back through ModifyParameter. For example, a value "10"
                    // changed to "20" in the dialog and then cancelled is set back to "10";
                    // unchanged parameters are not touched.
                    foreach (Object o in trigger.Parameters.Values)
                    {
                        Parameter pm = (Parameter)o;
                        List<Parameter> outParms = new List<Parameter>();
                        String valToUpdate = ((Parameter)toupdateHT[pm.Key]).XmlInnerText;
                        if (pm.XmlInnerText != valToUpdate)
                            trigger.ModifyParameter(pm, valToUpdate, out outParms, UpdateType.INSERT);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle delete trigger
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void btnDelTrigger_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete accepts one or more selected rows, unlike modify.
                if (dgvTrigger.SelectedRows == null || dgvTrigger.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormoretriggeractionsfordelete, Resource.trigger, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The confirmation text includes the selected count, for example three selected
                // rows put 3 between the two resource strings.
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvTrigger.SelectedRows.Count + " " + Resource.triggers, Resource.trigger, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Removing a row also removes it from SelectedRows, shifting later positions,
                    // so the loop runs from the last position down: with three selected, i takes
                    // 2, 1, 0 and each index is still valid when used.
                    for (int i = dgvTrigger.SelectedRows.Count - 1; i > -1; i--)
                    {
                        Trigger trigger = (Trigger)dgvTrigger.SelectedRows[i].Tag;
                        // The element is deleted through the controller by its key before its row
                        // leaves the grid.
                        protocolConfigCtrlr.DeleteElement(trigger.Elementkey);
                        dgvTrigger.Rows.Remove(dgvTrigger.SelectedRows[i]);
                    }
                    // The action grid is rebuilt from station.ChildList so it reflects the model
                    // after the triggers are deleted, then both selections are cleared.
                    DisplayTriggerAction();
                    ClearSelection(true, true);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle add trigger action
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void btnAddTriggerAct_Click(object sender, EventArgs e)
        {
            try
            {
                // A new action belongs to one trigger, so exactly one trigger row must be
                // selected.
                if (dgvTrigger.SelectedRows == null || dgvTrigger.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectonetriggerforaddingtriggeractions, Resource.triggeraction, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Trigger trigger = (Trigger)dgvTrigger.SelectedRows[0].Tag;
                // Here the selected trigger, not the station, is passed as the parent element,
                // with ElementType.TriggerAction as the kind to create.
                TriggerOrTriggerAction triggerOrAction = new TriggerOrTriggerAction(this, protocolConfigCtrlr, trigger, ElementType.TriggerAction);
                triggerOrAction.ShowDialog();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle modify trigger action
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void btnModifyTriggerAct_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTriggerAct.SelectedRows == null || dgvTriggerAct.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectonetriggerformodify, Resource.triggeraction, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The same snapshot, dialog and restore steps as trigger modification follow,
                // applied to the selected action.
                TriggerAction triggerAction = (TriggerAction)dgvTriggerAct.SelectedRows[0].Tag;
                //for update purpose if cancel is clicked
                Hashtable toupdateHT = new Hashtable();
                foreach (Object o in triggerAction.Parameters.Values)
                {
                    Parameter p = (Parameter)o;
                    Parameter value = new Parameter(p);
                    toupdateHT.Add(value.Key, value);
                }
                // The action's Parent is passed as the parent element together with the action
                // being edited.
                TriggerOrTriggerAction triggerOrAction = new TriggerOrTriggerAction(this, protocolConfigCtrlr, triggerAction.Parent, triggerAction);
                if (triggerOrAction.ShowDialog() == DialogResult.OK)
                {
                    foreach (Object o in triggerAction.Parameters.Values)
                    {
                        Parameter pm = (Parameter)o;
                        if (dgvTriggerAct.Columns.Contains(pm.Key))
                            dgvTriggerAct.Rows[dgvTriggerAct.SelectedRows[0].Index].Cells[pm.Key].Value = pm.CellValue;
                    }
                }
                else
                {
                    foreach (Object o in triggerAction.Parameters.Values)
                    {
                        Parameter pm = (Parameter)o;
                        List<Parameter> outParms = new List<Parameter>();
                        String valToUpdate = ((Parameter)toupdateHT[pm.Key]).XmlInnerText;
                        if (pm.XmlInnerText != valToUpdate)
                            triggerAction.ModifyParameter(pm, valToUpdate, out outParms, UpdateType.INSERT);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle delete trigger action
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void btnDelTriggerAct_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTriggerAct.SelectedRows == null || dgvTriggerAct.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormoretriggerfordelete, Resource.triggeraction, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvTriggerAct.SelectedRows.Count + " " + Resource.triggeractions, Resource.triggeraction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The same reverse loop as trigger deletion keeps SelectedRows indexes valid
                    // while rows are removed; the trigger grid is left as it is.
                    for (int i = dgvTriggerAct.SelectedRows.Count - 1; i > -1; i--)
                    {
                        TriggerAction triggerAction = (TriggerAction)dgvTriggerAct.SelectedRows[i].Tag;
                        protocolConfigCtrlr.DeleteElement(triggerAction.Elementkey);
                        dgvTriggerAct.Rows.Remove(dgvTriggerAct.SelectedRows[i]);
                    }
                    ClearSelection(true, true);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle click event of trigger
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void dgvTrigger_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A RowIndex of -1 means the column header was clicked, which has no row Tag and
                // is ignored.
                if (e.RowIndex > -1)
                {
                    // Selecting actions here changes only the action grid; the trigger row's own
                    // selection is left to the grid.
                    Trigger trigger = (Trigger)dgvTrigger.Rows[e.RowIndex].Tag;
                    SelectTriggerActionOfTrigger(trigger);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// To handle click event of trigger action
        /// <exception cref="Exception"></exception>
        /// </summary>
        private void dgvTriggerAct_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks give -1 and are ignored, as in the trigger grid handler.
                if (e.RowIndex > -1)
                {
                    TriggerAction triggerAction = (TriggerAction)dgvTriggerAct.Rows[e.RowIndex].Tag;
                    // The clicked action's trigger row becomes the only selected row in the
                    // trigger grid and is scrolled into view.
                    SelectTriggerOfTriggerAction(triggerAction);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

    }
}
