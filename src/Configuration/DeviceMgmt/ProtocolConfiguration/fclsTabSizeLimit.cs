/*
 * Shows a station's schedules in one grid and the folders under those schedules in a second grid,
 * and lets the user add, modify and delete both kinds of element. The constructor fills both grids
 * from the station's child list. AddSchedule and AddTask build a grid's columns from the first
 * object's Parameters and then append one row whose Tag holds the model object. Every click,
 * modify and delete handler reads the model back from that Tag. Clicking a row in either grid
 * highlights the related rows in the other. Edits go through fclsScheduleORFolder dialogs, and
 * deletions go through ProtocolConfigCtrlr.DeleteElement.
 */
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
   /// <summary>
   /// Borderless form whose designer layout puts the schedule grid with its buttons in the
   /// splitter's first panel and the task grid with its buttons in the second.
   /// </summary>
   public class fclsTabSizeLimit : Form    
   {
        #region Define Constants

        /// <summary>
        /// Define constant for column schedule name.
        /// </summary>
        private const String colScheduleName = "colScheduleName";

        /// <summary>
        /// Define constant for column schedule text.
        /// </summary>
        private const String colScheduleText = "Schedule Name";

        /// <summary>
        /// Define constant for column task name.
        /// </summary>
        private const String colTaskName = "colTaskName";

        /// <summary>
        /// Define constant for column task text.
        /// </summary>
        private const String colTaskText = "Transfer Name";

        #endregion

        #region Define Data Members

        /// <summary>
        /// The protocol configuration controller.
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrlr;

        /// <summary>
        /// Define object of station.
        /// </summary>
        Station station;

        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panBtm;
        /// <summary>
        /// Panel1 holds dgvSchedule, its caption panel and its button panel; Panel2 holds the same
        /// set for dgvTask.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitterTask;

        private System.Windows.Forms.Panel panShceduleBtns;
        private System.Windows.Forms.Panel panTaskBtns;
        /// <summary>
        /// Read-only, full-row-select grid; each row's Tag is the Schedule it displays, set in
        /// AddSchedule.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSchedule;
        /// <summary>
        /// Read-only, full-row-select grid; each row's Tag is the FileTransferServerFolder it
        /// displays, set in AddTask.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvTask;
        private System.Windows.Forms.Button btnModifySchedule;
        private System.Windows.Forms.Button btnDelSchedule;
        private System.Windows.Forms.Button btnAddSchedule;
        private System.Windows.Forms.Button btnModifyTask;
        private System.Windows.Forms.Button btnDelTask;
        private System.Windows.Forms.Button btnAddTask;
        private System.Windows.Forms.Panel panTask;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Panel panShcedule;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="fclsTabSizeLimit"/> class.
        /// </summary>
        /// <param name="protocolConfigCtrlr">The protocol configuration controller.</param>
        /// <param name="station">The station object.</param>
        public fclsTabSizeLimit(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            // Must run first, because the visibility changes and grid filling below use controls
            // that are created here.
            InitializeComponent();
            // With configuration editing off, all six add, modify and delete buttons are hidden
            // and both grids become view-only.
            if (!ApplicationData.isConfEditable)
            {
                btnAddSchedule.Visible = false;
                btnAddTask.Visible = false;
                btnDelSchedule.Visible = false;
                btnModifySchedule.Visible = false;
                btnModifyTask.Visible = false;
                btnDelTask.Visible = false;
            }
            // The fields must be set before DisplaySchedule and DisplayTask, which both read
            // station.ChildList.
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            DisplaySchedule();
            DisplayTask();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Displays the Schedule.
        /// </summary>
        private void DisplaySchedule()
        {
            // Columns are cleared too, so the next AddSchedule rebuilds the headers from the first
            // schedule it gets; a station without schedules leaves the grid with no columns at
            // all.
            dgvSchedule.Rows.Clear();
            dgvSchedule.Columns.Clear();
            foreach (GenericObject child in station.ChildList)
            {
                // The is check guards the cast below, so a child tagged as Schedule but of another
                // runtime type is skipped.
                if (child.ElementType == ElementType.Schedule && child is Schedule)
                {
                    AddSchedule((Schedule)child);
                }
            }
        }

        /// <summary>
        /// Displays the Task.
        /// </summary>
        private void DisplayTask()
        {
            dgvTask.Rows.Clear();
            dgvTask.Columns.Clear();
            // Only folders that sit directly under a schedule are listed, walked in station order,
            // so the task rows come out grouped by schedule.
            foreach (GenericObject schedule in station.ChildList)
            {
                if (schedule.ElementType == ElementType.Schedule && schedule is Schedule)
                {
                    foreach (GenericObject subChild in schedule.ChildList)
                    {
                        if (subChild.ElementType == ElementType.Folder && subChild is FileTransferServerFolder)
                        {
                            AddTask((FileTransferServerFolder)subChild);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the schedule.
        /// </summary>
        /// <param name="schedule">The schedule to be added in dgv.</param>
        public void AddSchedule(Schedule schedule)
        {
            // Columns are created only once, from the first schedule added; a later schedule's
            // parameters whose keys have no column are skipped by the Contains check further down.
            if (dgvSchedule.Columns.Count == 0)
            {
                // Each index from 0 to Count-1 picks the parameters with that RowColIndex, which
                // orders the columns by RowColIndex. For example, parameters A(1), B(0) and C(5)
                // with Count 3 give the columns B, A; C gets no column because 5 is never reached.
                for (int i = 0; i < schedule.Parameters.Count; i++)
                {
                    foreach (Parameter param in schedule.Parameters.Values)
                    {
                        if (param.RowColIndex == i)
                        {
                            dgvSchedule.Columns.Add(param.Key, param.HeaderText);
                        }
                    }
                }
            }
            // Rows.Add returns the new row's index, which is then used to fill that row.
            int rowIndex = dgvSchedule.Rows.Add();
            // The Tag is the only link from a row back to its model object; the click, modify and
            // delete handlers cast it back to Schedule.
            dgvSchedule.Rows[rowIndex].Tag = schedule;
            foreach (Parameter param in schedule.Parameters.Values)
            {
                if (dgvSchedule.Columns.Contains(param.Key))
                {
                    dgvSchedule.Rows[rowIndex].Cells[param.Key].Value = param.CellValue;
                }
            }
            // Leaves the appended row unselected, so adding rows does not satisfy the one-row
            // checks in the button handlers by accident.
            dgvSchedule.Rows[rowIndex].Selected = false;
        }

        /// <summary>
        /// Adds the Task.
        /// </summary>
        /// <param name="folder">The folder.</param>
        public void AddTask(FileTransferServerFolder folder)
        {
            // The two fixed columns come first, then the parameter columns taken from the first
            // folder, ordered by RowColIndex as in AddSchedule.
            if (dgvTask.Columns.Count == 0)
            {
                dgvTask.Columns.Add(colScheduleName, colScheduleText);
                dgvTask.Columns.Add(colTaskName, colTaskText);
                for (int i = 0; i < folder.Parameters.Count; i++)
                {
                    foreach (Parameter param in folder.Parameters.Values)
                    {
                        if (param.RowColIndex == i)
                        {
                            dgvTask.Columns.Add(param.Key, param.HeaderText);
                        }
                    }
                }
            }
            int rowIndex = dgvTask.Rows.Add();
            dgvTask.Rows[rowIndex].Tag = folder;
            // The folder's Parent is its owning schedule, so this column tells which schedule each
            // task row belongs to.
            dgvTask.Rows[rowIndex].Cells[colScheduleName].Value = folder.Parent.Name;
            dgvTask.Rows[rowIndex].Cells[colTaskName].Value = folder.Name;

            // Only parameters with a matching column are written; the column set comes from the
            // first folder added.
            foreach (Parameter param in folder.Parameters.Values)
            {
                if (dgvTask.Columns.Contains(param.Key))
                {
                    dgvTask.Rows[rowIndex].Cells[param.Key].Value = param.CellValue;
                }
            }
            dgvTask.Rows[rowIndex].Selected = false;
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        /// <param name="clearSchedule">if set to <c>true</c> [clear schedule].</param>
        /// <param name="clearTask">if set to <c>true</c> [clear task].</param>
        private void ClearSelection(Boolean clearSchedule, Boolean clearTask)
        {
            // Each flag clears the selection of one grid on its own, and the other grid is left as
            // it is.
            if (clearSchedule)
            {
                if (dgvSchedule.SelectedRows != null)
                {
                    foreach (DataGridViewRow row in dgvSchedule.SelectedRows)
                    {
                        row.Selected = false;
                    }
                }
            }
            if (clearTask)
            {
                if (dgvTask.SelectedRows != null)
                {
                    foreach (DataGridViewRow row in dgvTask.SelectedRows)
                    {
                        row.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the task of schedule.
        /// </summary>
        /// <param name="schedule">The schedule.</param>
        private void SelectTaskOfSchedule(Schedule schedule)
        {
            // Selects every task row whose folder is in the schedule's ChildList and deselects all
            // others, so the task grid always mirrors the clicked schedule.
            foreach (DataGridViewRow row in dgvTask.Rows)
            {
                FileTransferServerFolder folder = (FileTransferServerFolder)row.Tag;
                row.Selected = schedule.ChildList.Contains(folder);
            }
            // Scrolls the task grid so that the row at SelectedRows[0] is the first one displayed;
            // when the schedule has no folders, nothing is scrolled.
            if (dgvTask.SelectedRows != null && dgvTask.SelectedRows.Count > 0)
            {
                dgvTask.FirstDisplayedScrollingRowIndex = dgvTask.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// Selects the schedule of task.
        /// </summary>
        /// <param name="folder">The folder.</param>
        private void SelectScheduleOfTask(FileTransferServerFolder folder)
        {
            foreach (DataGridViewRow row in dgvSchedule.Rows)
            {
                Schedule schedule = (Schedule)row.Tag;
                // Matches by object identity rather than by name, so only the row holding the
                // folder's exact parent instance is selected, and every other schedule row is
                // deselected.
                row.Selected = Object.ReferenceEquals(folder.Parent, schedule);
            }
            if (dgvSchedule.SelectedRows != null && dgvSchedule.SelectedRows.Count > 0)
            {
                dgvSchedule.FirstDisplayedScrollingRowIndex = dgvSchedule.SelectedRows[0].Index;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Load method of fclsTabSizeLimit.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void fclsTabTask_Load(object sender, EventArgs e)
        {
            try
            {
                // The form starts with no row selected in either grid, so the one-row checks in
                // the modify and add-folder handlers need an explicit click first.
                ClearSelection(true, true);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Cell Click method of dgvSchedule.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of DataGridViewCellEventArgs.</param>
        private void dgvSchedule_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 when the column header is clicked, and there is no row or Tag to
                // read in that case.
                if (e.RowIndex > -1)
                {
                    // The Tag set in AddSchedule is cast back to reach the model behind the
                    // clicked row.
                    Schedule schedule = (Schedule)dgvSchedule.Rows[e.RowIndex].Tag;
                    SelectTaskOfSchedule(schedule);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Cell Click of dgvTask.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of DataGridViewCellEventArgs.</param>
        private void dgvTask_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    FileTransferServerFolder folder = (FileTransferServerFolder)dgvTask.Rows[e.RowIndex].Tag;
                    SelectScheduleOfTask(folder);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Add click Event of btnAddSchedule
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void btnAddSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // The station is passed as the parent along with ElementType.Schedule; the dialog
                // result is not checked here.
                fclsScheduleORFolder RsrcLmt = new fclsScheduleORFolder(this, protocolConfigCtrlr, station, ElementType.Schedule);
                RsrcLmt.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Modify Button Click method of btnModifySchedule.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void btnModifySchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // Modifying works on exactly one row; zero or several selected rows only show a
                // prompt.
                if (dgvSchedule.SelectedRows == null || dgvSchedule.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectonescheduleformodify, Resource.schedule, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Schedule schedule = (Schedule)dgvSchedule.SelectedRows[0].Tag;
                // The snapshot holds a copy of each parameter, made with Parameter's copy
                // constructor and keyed by Key, so the values from before the dialog can be
                // restored on cancel.
                Hashtable htTempParameters = new Hashtable();
                foreach (Parameter param in schedule.Parameters.Values)
                {
                    Parameter tempParams = new Parameter(param);
                    htTempParameters.Add(tempParams.Key, tempParams);
                }

                // Unlike the add case, the existing schedule is passed so the dialog edits it in
                // place.
                fclsScheduleORFolder updateChild = new fclsScheduleORFolder(this, protocolConfigCtrlr, station, schedule);
                // On OK, only the cells of the selected row that have a matching column are
                // refreshed from the schedule's current parameters.
                if (updateChild.ShowDialog() == DialogResult.OK)
                {
                    foreach (Parameter param in schedule.Parameters.Values)
                    {
                        if (dgvSchedule.Columns.Contains(param.Key))
                        {
                            dgvSchedule.Rows[dgvSchedule.SelectedRows[0].Index].Cells[param.Key].Value = param.CellValue;
                        }
                    }
                }
                else
                {
                    //On cancel button click
                    foreach (Parameter param in schedule.Parameters.Values)
                    {
                        // Any parameter whose XmlInnerText differs from the snapshot is written
                        // back to its earlier value through ModifyParameter; the returned list of
                        // changed parameters is not used.
                        List<Parameter> lstChangedParams = new List<Parameter>();
                        String lastValue = ((Parameter)htTempParameters[param.Key]).XmlInnerText;
                        if (param.XmlInnerText != lastValue)
                        {
                            schedule.ModifyParameter(param, lastValue, out lstChangedParams, UpdateType.INSERT);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Click Event of btnDelSchedule.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void btnDelSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // Deleting accepts one or more selected rows, unlike modify, which needs exactly
                // one.
                if (dgvSchedule.SelectedRows == null || dgvSchedule.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormoreschedulefordelete, Resource.schedule, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The confirmation text includes the number of selected rows, and nothing is
                // deleted unless the user answers Yes.
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvSchedule.SelectedRows.Count + Resource.schedules, Resource.schedule, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The loop runs backwards because removing a row also drops it from
                    // SelectedRows. With three rows selected, the indices 2, 1 and 0 stay valid at
                    // each step, while counting up would skip rows or go out of range.
                    for (int i = dgvSchedule.SelectedRows.Count - 1; i > -1; i--)
                    {
                        Schedule schedule = (Schedule)dgvSchedule.SelectedRows[i].Tag;
                        // The model element is deleted before the row is removed, while the row's
                        // Tag can still be read.
                        protocolConfigCtrlr.DeleteElement(schedule.Elementkey);
                        dgvSchedule.Rows.Remove(dgvSchedule.SelectedRows[i]);
                    }
                    // The task grid is rebuilt from station so it matches whatever the controller
                    // left under the remaining schedules.
                    DisplayTask();
                    ClearSelection(true, true);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Click Event of btnAddTask.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void btnAddTask_Click(object sender, EventArgs e)
        {
            try
            {
                // A new folder needs exactly one selected schedule, which becomes the dialog's
                // parent element.
                if (dgvSchedule.SelectedRows == null || dgvSchedule.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.selectonescheduleforaddingfolder, Resource.folder, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Schedule schedule = (Schedule)dgvSchedule.SelectedRows[0].Tag;
                // The selected schedule is passed as the parent along with ElementType.Folder; the
                // dialog result is not checked here.
                fclsScheduleORFolder RsrcLmt = new fclsScheduleORFolder(this, protocolConfigCtrlr, schedule, ElementType.Folder);
                RsrcLmt.ShowDialog();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Click Event of btnModifyTask.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void btnModifyTask_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTask.SelectedRows == null || dgvTask.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectonefolderformodify, Resource.folder, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                FileTransferServerFolder folder = (FileTransferServerFolder)dgvTask.SelectedRows[0].Tag;
                // Same snapshot-and-restore scheme as in btnModifySchedule_Click, applied to the
                // folder's parameters.
                Hashtable htTempParameters = new Hashtable();
                foreach (Parameter param in folder.Parameters.Values)
                {
                    Parameter tempParams = new Parameter(param);
                    htTempParameters.Add(tempParams.Key, tempParams);
                }

                // The folder's own Parent schedule is passed as the parent so the dialog edits the
                // folder in its place.
                fclsScheduleORFolder updateChild = new fclsScheduleORFolder(this, protocolConfigCtrlr, folder.Parent, folder);
                if (updateChild.ShowDialog() == DialogResult.OK)
                {
                    foreach (Parameter param in folder.Parameters.Values)
                    {
                        if (dgvTask.Columns.Contains(param.Key))
                        {
                            // Only the selected task row is refreshed; the fixed schedule-name and
                            // transfer-name columns are not rewritten here.
                            dgvTask.Rows[dgvTask.SelectedRows[0].Index].Cells[param.Key].Value = param.CellValue;
                        }
                    }
                }
                else
                {
                    //On cancel button click
                    foreach (Parameter param in folder.Parameters.Values)
                    {
                        // Same as the schedule cancel path: each changed parameter is put back to
                        // its snapshot value, and the list of changed parameters is not used.
                        List<Parameter> lstChangedParams = new List<Parameter>();
                        String lastValue = ((Parameter)htTempParameters[param.Key]).XmlInnerText;
                        if (param.XmlInnerText != lastValue)
                        {
                            folder.ModifyParameter(param, lastValue, out lstChangedParams, UpdateType.INSERT);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Delete Click Event of btnDelTask.
        /// </summary>
        /// <param name="sender">Object of sender.</param>
        /// <param name="e">Object of EventArgs.</param>
        private void btnDelTask_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvTask.SelectedRows == null || dgvTask.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectoneormorefolderfordelete, Resource.folder, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The confirmation shows the selected count, and nothing is deleted unless the
                // user answers Yes.
                if (MessageBox.Show(Resource.doyouwanttodelete + dgvTask.SelectedRows.Count + Resource.folders, Resource.folders, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The loop runs backwards for the same reason as in schedule deletion:
                    // removing a row shrinks SelectedRows.
                    for (int i = dgvTask.SelectedRows.Count - 1; i > -1; i--)
                    {
                        FileTransferServerFolder folder = (FileTransferServerFolder)dgvTask.SelectedRows[i].Tag;
                        protocolConfigCtrlr.DeleteElement(folder.Elementkey);
                        dgvTask.Rows.Remove(dgvTask.SelectedRows[i]);
                    }
                    // Only the task rows change here, so the schedule grid is not rebuilt; both
                    // selections are cleared.
                    ClearSelection(true, true);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer component container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region CODE GENERATED BY VISUAL STUDIO
        /// <summary>
        /// Creates the panels, grids, labels and buttons, applies their layout and text from the
        /// form's resource file, and wires the grid CellClick, button Click and form Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsTabSizeLimit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panTop = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panBtm = new System.Windows.Forms.Panel();
            this.splitterTask = new System.Windows.Forms.SplitContainer();
            this.dgvSchedule = new System.Windows.Forms.DataGridView();
            this.panShcedule = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panShceduleBtns = new System.Windows.Forms.Panel();
            this.btnModifySchedule = new System.Windows.Forms.Button();
            this.btnDelSchedule = new System.Windows.Forms.Button();
            this.btnAddSchedule = new System.Windows.Forms.Button();
            this.dgvTask = new System.Windows.Forms.DataGridView();
            this.panTask = new System.Windows.Forms.Panel();
            this.lblFolder = new System.Windows.Forms.Label();
            this.panTaskBtns = new System.Windows.Forms.Panel();
            this.btnModifyTask = new System.Windows.Forms.Button();
            this.btnDelTask = new System.Windows.Forms.Button();
            this.btnAddTask = new System.Windows.Forms.Button();
            this.splitterTask.Panel1.SuspendLayout();
            this.splitterTask.Panel2.SuspendLayout();
            this.splitterTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedule)).BeginInit();
            this.panShcedule.SuspendLayout();
            this.panShceduleBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTask)).BeginInit();
            this.panTask.SuspendLayout();
            this.panTaskBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Name = "panLeft";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panBtm
            // 
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.Name = "panBtm";
            // 
            // splitterTask
            // 
            this.splitterTask.BackColor = System.Drawing.SystemColors.Control;
            this.splitterTask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitterTask, "splitterTask");
            this.splitterTask.Name = "splitterTask";
            // 
            // splitterTask.Panel1
            // 
            this.splitterTask.Panel1.Controls.Add(this.dgvSchedule);
            this.splitterTask.Panel1.Controls.Add(this.panShcedule);
            this.splitterTask.Panel1.Controls.Add(this.panShceduleBtns);
            // 
            // splitterTask.Panel2
            // 
            this.splitterTask.Panel2.Controls.Add(this.dgvTask);
            this.splitterTask.Panel2.Controls.Add(this.panTask);
            this.splitterTask.Panel2.Controls.Add(this.panTaskBtns);
            // 
            // dgvSchedule
            // 
            this.dgvSchedule.AllowUserToAddRows = false;
            this.dgvSchedule.AllowUserToDeleteRows = false;
            this.dgvSchedule.AllowUserToResizeRows = false;
            this.dgvSchedule.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSchedule.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSchedule.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSchedule.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvSchedule, "dgvSchedule");
            this.dgvSchedule.EnableHeadersVisualStyles = false;
            this.dgvSchedule.Name = "dgvSchedule";
            this.dgvSchedule.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSchedule.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSchedule.RowHeadersVisible = false;
            this.dgvSchedule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSchedule.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSchedule_CellClick);
            // 
            // panShcedule
            // 
            this.panShcedule.Controls.Add(this.label1);
            resources.ApplyResources(this.panShcedule, "panShcedule");
            this.panShcedule.Name = "panShcedule";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panShceduleBtns
            // 
            this.panShceduleBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panShceduleBtns.Controls.Add(this.btnModifySchedule);
            this.panShceduleBtns.Controls.Add(this.btnDelSchedule);
            this.panShceduleBtns.Controls.Add(this.btnAddSchedule);
            resources.ApplyResources(this.panShceduleBtns, "panShceduleBtns");
            this.panShceduleBtns.Name = "panShceduleBtns";
            // 
            // btnModifySchedule
            // 
            resources.ApplyResources(this.btnModifySchedule, "btnModifySchedule");
            this.btnModifySchedule.Name = "btnModifySchedule";
            this.btnModifySchedule.UseVisualStyleBackColor = true;
            this.btnModifySchedule.Click += new System.EventHandler(this.btnModifySchedule_Click);
            // 
            // btnDelSchedule
            // 
            resources.ApplyResources(this.btnDelSchedule, "btnDelSchedule");
            this.btnDelSchedule.Name = "btnDelSchedule";
            this.btnDelSchedule.UseVisualStyleBackColor = true;
            this.btnDelSchedule.Click += new System.EventHandler(this.btnDelSchedule_Click);
            // 
            // btnAddSchedule
            // 
            resources.ApplyResources(this.btnAddSchedule, "btnAddSchedule");
            this.btnAddSchedule.Name = "btnAddSchedule";
            this.btnAddSchedule.UseVisualStyleBackColor = true;
            this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
            // 
            // dgvTask
            // 
            this.dgvTask.AllowUserToAddRows = false;
            this.dgvTask.AllowUserToDeleteRows = false;
            this.dgvTask.AllowUserToResizeRows = false;
            this.dgvTask.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTask.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTask.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTask.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTask.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dgvTask, "dgvTask");
            this.dgvTask.EnableHeadersVisualStyles = false;
            this.dgvTask.Name = "dgvTask";
            this.dgvTask.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTask.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvTask.RowHeadersVisible = false;
            this.dgvTask.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTask.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTask_CellClick);
            // 
            // panTask
            // 
            this.panTask.Controls.Add(this.lblFolder);
            resources.ApplyResources(this.panTask, "panTask");
            this.panTask.Name = "panTask";
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";
            // 
            // panTaskBtns
            // 
            this.panTaskBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panTaskBtns.Controls.Add(this.btnModifyTask);
            this.panTaskBtns.Controls.Add(this.btnDelTask);
            this.panTaskBtns.Controls.Add(this.btnAddTask);
            resources.ApplyResources(this.panTaskBtns, "panTaskBtns");
            this.panTaskBtns.Name = "panTaskBtns";
            // 
            // btnModifyTask
            // 
            resources.ApplyResources(this.btnModifyTask, "btnModifyTask");
            this.btnModifyTask.Name = "btnModifyTask";
            this.btnModifyTask.UseVisualStyleBackColor = true;
            this.btnModifyTask.Click += new System.EventHandler(this.btnModifyTask_Click);
            // 
            // btnDelTask
            // 
            resources.ApplyResources(this.btnDelTask, "btnDelTask");
            this.btnDelTask.Name = "btnDelTask";
            this.btnDelTask.UseVisualStyleBackColor = true;
            this.btnDelTask.Click += new System.EventHandler(this.btnDelTask_Click);
            // 
            // btnAddTask
            // 
            resources.ApplyResources(this.btnAddTask, "btnAddTask");
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.UseVisualStyleBackColor = true;
            this.btnAddTask.Click += new System.EventHandler(this.btnAddTask_Click);
            // 
            // fclsTabSizeLimit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitterTask);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsTabSizeLimit";
            this.Load += new System.EventHandler(this.fclsTabTask_Load);
            this.splitterTask.Panel1.ResumeLayout(false);
            this.splitterTask.Panel2.ResumeLayout(false);
            this.splitterTask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedule)).EndInit();
            this.panShcedule.ResumeLayout(false);
            this.panShcedule.PerformLayout();
            this.panShceduleBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTask)).EndInit();
            this.panTask.ResumeLayout(false);
            this.panTask.PerformLayout();
            this.panTaskBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
  }
}
