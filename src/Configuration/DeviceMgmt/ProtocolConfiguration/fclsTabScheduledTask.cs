/*
 * Shows a station's schedules in one grid and the tasks of all its schedules in a second. Each row
 * is tagged with its element so the handlers can read it back. Columns are made once, from the
 * first element added to an empty grid, and RefreshRow copies each parameter's cell value into the
 * column of the same key. Add creates a numbered element and opens a dialog whose callback appends
 * its row. Modify opens the dialog on the selected element and puts back the saved values on
 * cancel. Delete removes elements through the controller and then their rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// The scheduled-task tab of a file-transfer client station: its schedules and, under each,
    /// its transfer tasks, each list with add, modify and delete; several tasks can be modified
    /// at once.
    /// </summary>
    public class fclsTabScheduledTask : Form
    {
        /// <summary>
        /// Names of the two leading task columns. AddElementRow sets their cells by name, beside
        /// the columns named by parameter keys.
        /// </summary>
        private const string colScheduleName = "colScheduleName";
        private const string colTaskName = "colTaskName";

        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private Station station;

        private DataGridView dgvSchedule;
        private DataGridView dgvTask;
        private FlowLayoutPanel panScheduleBtns;
        private FlowLayoutPanel panTaskBtns;

        public fclsTabScheduledTask(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;
            InitializeComponent();
            // Without edit rights both button panels are hidden, which leaves the grids view-only.
            if (!ApplicationData.isConfEditable)
            {
                panScheduleBtns.Visible = false;
                panTaskBtns.Visible = false;
            }
            DisplaySchedules();
            DisplayTasks();
        }

        private void DisplaySchedules()
        {
            // Columns are cleared too, so the next AddElementRow rebuilds them from the first
            // schedule; a station without schedules leaves the grid with no columns.
            dgvSchedule.Rows.Clear();
            dgvSchedule.Columns.Clear();
            foreach (GenericObject child in station.ChildList)
            {
                if (child is Schedule)
                    AddSchedule((Schedule)child);
            }
        }

        private void DisplayTasks()
        {
            dgvTask.Rows.Clear();
            dgvTask.Columns.Clear();
            foreach (GenericObject child in station.ChildList)
            {
                // Tasks are read only from Schedule children, so they appear grouped in the
                // station's schedule order.
                if (!(child is Schedule))
                    continue;
                foreach (GenericObject task in child.ChildList)
                {
                    if (task is Task)
                        AddTask((Task)task);
                }
            }
        }

        public void AddSchedule(Schedule schedule)
        {
            AddElementRow(dgvSchedule, schedule, false);
        }

        public void AddTask(Task task)
        {
            AddElementRow(dgvTask, task, true);
        }

        /// <summary>
        /// Adds one row for the element; the columns come from the first element shown, in
        /// RowColIndex order, after the schedule and task names for tasks.
        /// </summary>
        private static void AddElementRow(DataGridView dgv, GenericObject element, bool isTask)
        {
            // Columns are built only for an empty grid, from this first element; parameters of
            // later elements without a matching column are skipped by RefreshRow.
            if (dgv.Columns.Count == 0)
            {
                if (isTask)
                {
                    dgv.Columns.Add(colScheduleName, "Schedule");
                    dgv.Columns.Add(colTaskName, "Task");
                }
                // For each index from 0 to Count-1, the inner loop adds every parameter with that
                // RowColIndex, so columns follow that index. For example, with three parameters at
                // indexes 0, 2 and 5, columns come from 0 and 2, and the one at 5 is never shown.
                for (int i = 0; i < element.Parameters.Count; i++)
                {
                    foreach (Parameter param in element.Parameters.Values)
                    {
                        if (param.RowColIndex == i)
                            dgv.Columns.Add(param.Key, param.HeaderText);
                    }
                }
            }
            int rowIndex = dgv.Rows.Add();
            // The row's Tag keeps the element; RefreshRow, ModifyElement, DeleteElements and the
            // add-task and multi-modify handlers read it back.
            dgv.Rows[rowIndex].Tag = element;
            if (isTask)
            {
                // A task's schedule name comes from its parent, so a task shown here must have
                // one.
                dgv.Rows[rowIndex].Cells[colScheduleName].Value = element.Parent.Name;
                dgv.Rows[rowIndex].Cells[colTaskName].Value = element.Name;
            }
            RefreshRow(dgv.Rows[rowIndex]);
            // The new row is left unselected so the selection checks of modify, delete and
            // add-task count only the user's choice.
            dgv.Rows[rowIndex].Selected = false;
        }

        private static void RefreshRow(DataGridViewRow gridRow)
        {
            GenericObject element = (GenericObject)gridRow.Tag;
            foreach (Parameter param in element.Parameters.Values)
            {
                if (gridRow.DataGridView.Columns.Contains(param.Key))
                    gridRow.Cells[param.Key].Value = param.CellValue;
            }
        }

        /// <summary>
        /// Opens the dialog of an existing element; on cancel its parameters are put back.
        /// </summary>
        private void ModifyElement(DataGridView dgv)
        {
            // Modify works on exactly one row; zero or several selected rows get the select-one
            // message.
            if (dgv.SelectedRows == null || dgv.SelectedRows.Count != 1)
            {
                MessageBox.Show(Resource.pleaseselectone, Resource.modify, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataGridViewRow gridRow = dgv.SelectedRows[0];
            GenericObject element = (GenericObject)gridRow.Tag;
            // The dialog edits the element in place, so a copy of every parameter is kept by key
            // to restore on cancel.
            Hashtable oldParams = new Hashtable();
            foreach (Parameter param in element.Parameters.Values)
                oldParams.Add(param.Key, new Parameter(param));

            // Tasks open fclsTaskDialog for its extra checks. No callback is passed because the
            // row is refreshed here on OK.
            fclsElementDialog dialog = element is Task
                ? new fclsTaskDialog(protocolConfigCtrlr, station, element.Parent, element, true, null)
                : new fclsElementDialog(protocolConfigCtrlr, element.Parent, element, true, null);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                RefreshRow(gridRow);
            }
            else
            {
                // Each parameter whose XmlInnerText differs from its copy is set back to the old
                // text through ModifyParameter; the changed list it returns is not read.
                foreach (Parameter param in element.Parameters.Values)
                {
                    List<Parameter> changed;
                    string oldValue = ((Parameter)oldParams[param.Key]).XmlInnerText;
                    if (param.XmlInnerText != oldValue)
                        element.ModifyParameter(param, oldValue, out changed, UpdateType.INSERT);
                }
            }
        }

        private void DeleteElements(DataGridView dgv)
        {
            // Delete takes one or more rows, then asks for confirmation with the count appended;
            // for example, three rows give the question text followed by " 3".
            if (dgv.SelectedRows == null || dgv.SelectedRows.Count < 1)
            {
                MessageBox.Show(Resource.pleaseselectone, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgv.SelectedRows.Count, Resource.delete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The loop runs from the last selected row down because each Remove shrinks
            // SelectedRows. Element and row are both taken at the same index i before it changes.
            for (int i = dgv.SelectedRows.Count - 1; i > -1; i--)
            {
                GenericObject element = (GenericObject)dgv.SelectedRows[i].Tag;
                protocolConfigCtrlr.DeleteElement(element.Elementkey);
                dgv.Rows.Remove(dgv.SelectedRows[i]);
            }
            // The tasks of deleted schedules go with them.
            if (dgv == dgvSchedule)
                DisplayTasks();
        }

        private void btnAddSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // The new schedule takes the station's next number. The dialog opens in add mode
                // and its callback adds the row, so the grid is not touched here.
                GenericObject schedule = ObjectController.Instance().CreateSchedule(station.ProtocolType, station.GetNextScheduleNo());
                new fclsElementDialog(protocolConfigCtrlr, station, schedule, false, delegate (GenericObject o) { AddSchedule((Schedule)o); }).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAddTask_Click(object sender, EventArgs e)
        {
            try
            {
                // A new task needs exactly one selected schedule as its parent.
                if (dgvSchedule.SelectedRows == null || dgvSchedule.SelectedRows.Count != 1)
                {
                    MessageBox.Show(Resource.pleaseselectone, Resource.add, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Schedule schedule = (Schedule)dgvSchedule.SelectedRows[0].Tag;
                // The task is created under that schedule with the schedule's next task number.
                GenericObject task = ObjectController.Instance().CreateTask(schedule, station.ProtocolType, schedule.GetNextTaskNo());
                new fclsTaskDialog(protocolConfigCtrlr, station, schedule, task, false, delegate (GenericObject o) { AddTask((Task)o); }).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnModifySchedule_Click(object sender, EventArgs e)
        {
            // Errors from the dialog or the controller are shown as a warning instead of escaping
            // the click handler.
            try { ModifyElement(dgvSchedule); }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void btnModifyTask_Click(object sender, EventArgs e)
        {
            try
            {
                // Several selected tasks are modified together by the controller, and their rows
                // are refreshed only when it returns true. One or no selection goes to
                // ModifyElement, which reports a missing selection.
                if (dgvTask.SelectedRows != null && dgvTask.SelectedRows.Count > 1)
                {
                    List<Task> tasks = new List<Task>();
                    foreach (DataGridViewRow gridRow in dgvTask.SelectedRows)
                        tasks.Add((Task)gridRow.Tag);
                    if (protocolConfigCtrlr.ModifyMultipleSchedule(tasks))
                    {
                        foreach (DataGridViewRow gridRow in dgvTask.SelectedRows)
                            RefreshRow(gridRow);
                    }
                }
                else
                {
                    ModifyElement(dgvTask);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void btnDelSchedule_Click(object sender, EventArgs e)
        {
            try { DeleteElements(dgvSchedule); }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void btnDelTask_Click(object sender, EventArgs e)
        {
            try { DeleteElements(dgvTask); }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private static DataGridView NewGrid(string name)
        {
            DataGridView dgv = new DataGridView();
            dgv.Name = name;
            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.BackgroundColor = SystemColors.Control;
            return dgv;
        }

        private static FlowLayoutPanel NewButtons(params Button[] buttons)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.Height = 35;
            // Right-to-left flow puts the first button at the right, so Delete, Modify, Add as
            // passed read Add, Modify, Delete from the left.
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Controls.AddRange(buttons);
            return panel;
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// Schedules sit above tasks in a horizontal split. Each grid is added before its button
        /// panel, so the bottom-docked panel takes its strip and the filled grid takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvSchedule = NewGrid("dgvSchedule");
            this.dgvTask = NewGrid("dgvTask");
            this.panScheduleBtns = NewButtons(
                NewButton(Resource.delete, new EventHandler(btnDelSchedule_Click)),
                NewButton(Resource.modify, new EventHandler(btnModifySchedule_Click)),
                NewButton(Resource.add, new EventHandler(btnAddSchedule_Click)));
            this.panTaskBtns = NewButtons(
                NewButton(Resource.delete, new EventHandler(btnDelTask_Click)),
                NewButton(Resource.modify, new EventHandler(btnModifyTask_Click)),
                NewButton(Resource.add, new EventHandler(btnAddTask_Click)));

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(this.dgvSchedule);
            split.Panel1.Controls.Add(this.panScheduleBtns);
            split.Panel2.Controls.Add(this.dgvTask);
            split.Panel2.Controls.Add(this.panTaskBtns);

            this.Controls.Add(split);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(600, 400);
            this.Name = "fclsTabScheduledTask";
            this.Text = Resource.schedule;
        }
    }

    /// <summary>
    /// Adds or modifies a task of a file-transfer client schedule: OK refuses a task like another
    /// of its schedule and a second DataPush task in the device.
    /// </summary>
    public class fclsTaskDialog : fclsElementDialog
    {
        /// <summary>
        /// Station of the task, needed for the device-wide DataPush check.
        /// </summary>
        private Station station;

        public fclsTaskDialog(ProtocolConfigCtrlr protocolConfigCtrlr, Station station, GenericObject schedule, GenericObject task, bool isModify, Action<GenericObject> handToOwner)
            : base(protocolConfigCtrlr, schedule, task, isModify, handToOwner)
        {
            this.station = station;
        }

        protected override bool ValidateElement()
        {
            // The checks short-circuit in order. The parent must be a FileTransferClientSchedule
            // and the station a FileTransferClientStation, or the casts throw.
            return base.ValidateElement() && ((FileTransferClientSchedule)parentObj).CheckForSameTask(element) &&
                ((FileTransferClientStation)station).checkForDataPushTask(element);
        }
    }
}
