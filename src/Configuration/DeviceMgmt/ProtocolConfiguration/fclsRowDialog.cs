/*
 * Edits one Row through two grids, splitting its parameters by whether their key is among the
 * logic profile column names. A subclass calls one of the protected Init methods to pick the mode:
 * new profile row, new row mapped from a profile row, or existing row. Every later step reads the
 * row, stationKey and protocolConfigCtrlr that this call sets. A committed cell edit runs through
 * the private ModifyParameter into the public one, which applies the value, lets the station
 * refuse it, then rewrites the changed and dependent cells. The isFilling flag stops grid events
 * raised by this code from being taken as user edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// The shape shared by the add and modify dialogs of profile and mapped rows: the row's
    /// parameters in a grid (its logic-engine settings on a tab of their own), each edit goes
    /// through Row.ModifyParameter after dgvParamFns.ValidateParam, and Save checks the row against the station (overlap, number of
    /// points, and a modified profile row's logic expressions) before ProtocolConfigCtrlr saves it. Adding profile rows keeps the dialog open with
    /// a fresh row for the next entry; a mapped row or a modified row closes it with OK.
    /// </summary>
    public class fclsRowDialog : Form
    {
        protected ProtocolConfigCtrlr protocolConfigCtrlr;
        protected string stationKey;
        protected Row row;
        /// <summary>
        /// The profile row that a mapped row is taken from; it is read only when isMapped is true.
        /// </summary>
        protected Row mapFrom;
        /// <summary>
        /// With isMapped, selects which checks and save SaveRow runs, and whether Save closes the
        /// dialog or starts another row.
        /// </summary>
        protected bool isModify;
        protected bool isMapped;

        protected DataGridView dgvParameters;
        protected DataGridView dgvLogicParams;
        protected TabControl tabControl;
        protected TabPage tabPageLogic;
        protected Panel pnlBtm;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnPrevious;
        protected Button btnNext;
        /// <summary>
        /// True while code fills or restores cells, so dgvParameters_CellValueChanged ignores the
        /// events this raises.
        /// </summary>
        private bool isFilling;

        public fclsRowDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The row being added or modified.
        /// </summary>
        public Row CurrentRow
        {
            get { return row; }
        }

        /// <summary>
        /// A new profile row of the station.
        /// </summary>
        protected void InitProfileRow(ProtocolConfigCtrlr protocolConfigCtrlr, string stationKey)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.stationKey = stationKey;
            this.isModify = false;
            this.isMapped = false;
            this.Text = Resource.add;
            CreateNewRow();
        }

        /// <summary>
        /// A new row of the station mapped from a profile row of another station; previous and
        /// next step to the neighbouring profile rows while there are any.
        /// </summary>
        protected void InitMappedRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row mapFrom, Station station, bool isFirstProfileRow, bool isLastProfileRow)
        {
            // The stepping buttons are shown only in this mode, each disabled at its own end of
            // the profile rows.
            btnPrevious.Visible = btnNext.Visible = true;
            btnPrevious.Enabled = !isFirstProfileRow;
            btnNext.Enabled = !isLastProfileRow;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.stationKey = station.Elementkey;
            this.mapFrom = mapFrom;
            this.isModify = false;
            this.isMapped = true;
            this.Text = Resource.add;
            CreateNewRow();
        }

        /// <summary>
        /// An existing profile or mapped row.
        /// </summary>
        protected void InitModifyRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row row, bool isMapped)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            // The station key comes from the row's parent, so the row must already belong to a
            // station.
            this.stationKey = row.Parent.Elementkey;
            this.row = row;
            this.mapFrom = row.MapFrom;
            this.isModify = true;
            this.isMapped = isMapped;
            this.Text = Resource.modify;
            DisplayParameters();
        }

        /// <summary>
        /// Replaces row with a fresh one from the controller and shows it. A mapped row is built
        /// from the current mapFrom, so the Previous and Next buttons set mapFrom before calling
        /// this.
        /// </summary>
        protected virtual void CreateNewRow()
        {
            if (isMapped)
                row = protocolConfigCtrlr.CreateNewMappedRow(mapFrom.Elementkey, stationKey);
            else
                row = protocolConfigCtrlr.CreateNewProfileRow(stationKey, false);
            DisplayParameters();
        }

        /// <summary>
        /// The logic-engine settings go to their own grid, numbered from 0 there as they are in a
        /// loaded row; the rest go to the parameter grid.
        /// </summary>
        protected void DisplayParameters()
        {
            isFilling = true;
            try
            {
                // tableCommon feeds the Parameters tab and tableLogic the Logic Settings tab; keys
                // come from the row's parameter table, one entry each.
                Hashtable tableCommon = new Hashtable();
                Hashtable tableLogic = new Hashtable();
                Dictionary<string, string> logicColumns = Constants.getLogicProfileColumnNames();
                // Becomes the smallest non-negative RowColIndex among the logic parameters; for
                // example, logic parameters at 14, 15 and 16 give 14. It stays int.MaxValue when
                // none has such an index.
                int firstLogicIndex = int.MaxValue;
                foreach (Parameter param in row.Parameters.Values)
                {
                    if (logicColumns.ContainsKey(param.Key))
                    {
                        tableLogic.Add(param.Key, param);
                        if (param.RowColIndex >= 0 && param.RowColIndex < firstLogicIndex)
                            firstLogicIndex = param.RowColIndex;
                    }
                    else
                    {
                        tableCommon.Add(param.Key, param);
                    }
                }

                dgvParamFns.DisplayParameters(dgvParameters, tableCommon);
                SetColumns(dgvParameters);
                // The logic tab appears only when there are logic parameters and at least one has
                // a non-negative index. Otherwise its grid is emptied and the tab removed, and a
                // later call for another row can bring it back.
                if (tableLogic.Count > 0 && firstLogicIndex != int.MaxValue)
                {
                    dgvParamFns.DisplayParametersforLogic(dgvLogicParams, tableLogic, firstLogicIndex, true);
                    SetColumns(dgvLogicParams);
                    // The Contains check keeps the tab from being added twice when
                    // DisplayParameters runs again for a new row.
                    if (!tabControl.TabPages.Contains(tabPageLogic))
                        tabControl.TabPages.Add(tabPageLogic);
                }
                else
                {
                    dgvLogicParams.Rows.Clear();
                    tabControl.TabPages.Remove(tabPageLogic);
                }
            }
            finally
            {
                // The finally clears the flag even when display throws, so later user edits are
                // not ignored.
                isFilling = false;
            }
        }

        private static void SetColumns(DataGridView dgv)
        {
            // These lookups need the name and value columns that dgvParamFns created while filling
            // the grid.
            dgv.Columns[dgvParamFns.colParamName].Width = 200;
            dgv.Columns[dgvParamFns.colParamValue].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Sets one parameter of the row as the grid would, and shows the values it changed. A
        /// change that the station's channel checks refuse is put back and its message thrown.
        /// </summary>
        public bool ModifyParameter(Parameter param, string newXmlValue)
        {
            // A row without a key yet is validated with an empty key.
            if (!dgvParamFns.ValidateParam(row.Elementkey ?? string.Empty, param, newXmlValue))
                return false;
            // The old XML value is kept so the change can be undone if the station's channel check
            // throws.
            string oldXml = param.XmlInnerText;
            List<Parameter> changedParamList;
            // changedParamList receives the other parameters this change altered; it is used below
            // to update their cells.
            if (!row.ModifyParameter(param, newXmlValue, out changedParamList, UpdateType.INSERT))
                return false;
            try
            {
                // canModifyChannel refuses only by throwing. The catch puts the old value back
                // with UpdateType.MODIFY and rethrows, so the caller shows the message.
                protocolConfigCtrlr.canModifyChannel(stationKey, row, oldXml);
            }
            catch
            {
                List<Parameter> restoredParamList;
                row.ModifyParameter(param, oldXml, out restoredParamList, UpdateType.MODIFY);
                throw;
            }
            // Cells are rewritten under isFilling so these writes do not re-enter ModifyParameter
            // through CellValueChanged.
            isFilling = true;
            try
            {
                // Both grids are searched because the parameter may sit on either tab; a grid row
                // matches by the Parameter object in its Tag.
                foreach (DataGridView dgv in new DataGridView[] { dgvParameters, dgvLogicParams })
                {
                    foreach (DataGridViewRow gridRow in dgv.Rows)
                    {
                        if (gridRow.Tag == param)
                            gridRow.Cells[dgvParamFns.colParamValue].Value = param.CellValue;
                    }
                }
                // Then updates, in either grid, the cells of the parameters listed in
                // changedParamList.
                dgvParamFns.ModifyDependencyParameters(dgvParameters, dgvLogicParams, changedParamList);
            }
            finally
            {
                isFilling = false;
            }
            return true;
        }

        /// <summary>
        /// Handles one committed value cell. Untagged and heading rows are ignored, and the shown
        /// text is turned into XML by the parameter's GetXmlValue. If that XML equals the current
        /// value, nothing else happens, so retyping the same value causes no save-side work.
        /// </summary>
        private void ModifyParameter(DataGridView dgv, int rowIndex)
        {
            DataGridViewRow gridRow = dgv.Rows[rowIndex];
            Parameter param = gridRow.Tag as Parameter;
            if (param == null || param.IsHeading)
                return;
            DataGridViewCell cell = gridRow.Cells[dgvParamFns.colParamValue];
            string newXmlValue = param.GetXmlValue(Convert.ToString(cell.Value));
            if (newXmlValue == param.XmlInnerText)
                return;
            try
            {
                // A refused change puts the cell back to the parameter's current value, whether it
                // was returned as false or thrown. Only the thrown case shows a message.
                if (!ModifyParameter(param, newXmlValue))
                    RestoreCell(cell, param);
            }
            catch (Exception ex)
            {
                RestoreCell(cell, param);
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// isFilling keeps this write from being handled as a new edit.
        /// </summary>
        private void RestoreCell(DataGridViewCell cell, Parameter param)
        {
            isFilling = true;
            cell.Value = param.CellValue;
            isFilling = false;
        }

        /// <summary>
        /// Re-validates every enabled, non-heading parameter in both grids against its current XML,
        /// stopping at the first failure. It is virtual, so a subclass can add checks.
        /// </summary>
        protected virtual bool ValidateRow()
        {
            foreach (DataGridView dgv in new DataGridView[] { dgvParameters, dgvLogicParams })
            {
                foreach (DataGridViewRow gridRow in dgv.Rows)
                {
                    Parameter param = gridRow.Tag as Parameter;
                    if (param == null || param.IsHeading || !param.IsCellEnabled)
                        continue;
                    if (!dgvParamFns.ValidateParam(row.Elementkey ?? string.Empty, param, param.XmlInnerText))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks and saves the row; false when a check refused it. The station's checks raise
        /// their own messages as exceptions.
        /// </summary>
        public bool SaveRow()
        {
            // The row is saved only after the per-parameter values and the overlap test with the
            // station's other rows pass, followed by the checks for its kind.
            if (!ValidateRow())
                return false;
            Row overlapWith;
            if (protocolConfigCtrlr.IsRowOverlapped(stationKey, row, out overlapWith))
                return false;
            if (isMapped)
            {
                // A mapped row's point count is checked against the profile row it maps from.
                if (protocolConfigCtrlr.IsNoOfPointsExceedsInMapping(stationKey, row, mapFrom.Elementkey))
                    return false;
                protocolConfigCtrlr.SaveMappedRow(stationKey, row, mapFrom.Elementkey, isModify);
            }
            else
            {
                // A profile row checks its points limit and its n-points against offsetValTable.
                // For a modified row only, it also checks IsValidInLogicExp from the device
                // controller.
                if (row.IsNoOfPointsExceedsInMapping(isModify))
                    return false;
                if (!row.IsValidNpoints(row.offsetValTable, isModify))
                    return false;
                if (isModify && !protocolConfigCtrlr.getDeviceController().IsValidInLogicExp(row, true))
                    return false;
                protocolConfigCtrlr.SaveProfileRow(stationKey, row, isModify);
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits a cell still being edited, so its value passes through
                // ModifyParameter before the row is checked.
                dgvParameters.EndEdit();
                dgvLogicParams.EndEdit();
                if (!SaveRow())
                    return;
                if (isModify || isMapped)
                    DialogResult = DialogResult.OK;
                else
                    CreateNewRow();
            }
            catch (Exception ex)
            {
                // Errors thrown by the checks or the save are shown as warnings, and the dialog
                // stays open.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnPreviousOrNext_Click(object sender, EventArgs e)
        {
            try
            {
                bool isFirstProfileRow, isLastProfileRow;
                // Asks the controller for the neighbouring profile row: the next one when sender
                // is btnNext, otherwise the previous one. The controller also reports whether that
                // row is the first or last. The unsaved row in the dialog is then replaced by one
                // mapped from it.
                mapFrom = protocolConfigCtrlr.GetProfileRowForMapping(sender == btnNext, out isFirstProfileRow, out isLastProfileRow);
                btnPrevious.Enabled = !isFirstProfileRow;
                btnNext.Enabled = !isLastProfileRow;
                CreateNewRow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Ignores events raised while filling, the header row at index -1, and changes outside
            // the value column.
            if (isFilling || e.RowIndex < 0 || dgv.Columns[e.ColumnIndex].Name != dgvParamFns.colParamValue)
                return;
            ModifyParameter(dgv, e.RowIndex);
        }

        private void dgvParameters_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A combo choice is applied at once, so that dependent parameters follow it.
            DataGridView dgv = (DataGridView)sender;
            if (dgv.IsCurrentCellDirty && dgv.CurrentCell is DataGridViewComboBoxCell)
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event stops the grid's default error dialog, and Cancel keeps the value
            // that the cell could not convert from being committed.
            e.Cancel = true;
        }

        private DataGridView NewGrid(string name)
        {
            DataGridView dgv = new DataGridView();
            dgv.Name = name;
            dgv.Dock = DockStyle.Fill;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.RowHeadersVisible = false;
            dgv.ColumnHeadersVisible = false;
            dgv.BackgroundColor = SystemColors.Control;
            // EditOnEnter opens the editor as soon as a cell is entered. Both grids share the
            // three handlers below, which is why the handlers read the grid from sender.
            dgv.EditMode = DataGridViewEditMode.EditOnEnter;
            dgv.CellValueChanged += new DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            dgv.CurrentCellDirtyStateChanged += new EventHandler(this.dgvParameters_CurrentCellDirtyStateChanged);
            dgv.DataError += new DataGridViewDataErrorEventHandler(this.dgvParameters_DataError);
            return dgv;
        }

        /// <summary>
        /// A tab control with Parameters and Logic Settings pages sits above a 41-pixel button
        /// strip. Save and Cancel are on the right, and the &lt;&lt; and &gt;&gt; buttons stay
        /// hidden until InitMappedRow shows them. Cancel closes with DialogResult.Cancel and, as
        /// the form's CancelButton, also answers Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvParameters = NewGrid("dgvParameters");
            this.dgvLogicParams = NewGrid("dgvLogicParams");
            this.tabControl = new TabControl();
            this.tabPageLogic = new TabPage("Logic Settings");
            TabPage tabPageParams = new TabPage("Parameters");
            this.pnlBtm = new Panel();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.pnlBtm.SuspendLayout();
            this.SuspendLayout();

            tabPageParams.Controls.Add(this.dgvParameters);
            this.tabPageLogic.Controls.Add(this.dgvLogicParams);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.TabPages.Add(tabPageParams);
            this.tabControl.TabPages.Add(this.tabPageLogic);

            this.btnSave.Name = "btnSave";
            this.btnSave.Text = Resource.save;
            this.btnSave.Location = new Point(330, 8);
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(415, 8);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Text = "<<";
            this.btnPrevious.Location = new Point(10, 8);
            this.btnPrevious.Size = new Size(40, 25);
            this.btnPrevious.Visible = false;
            this.btnPrevious.Click += new EventHandler(this.btnPreviousOrNext_Click);

            this.btnNext.Name = "btnNext";
            this.btnNext.Text = ">>";
            this.btnNext.Location = new Point(55, 8);
            this.btnNext.Size = new Size(40, 25);
            this.btnNext.Visible = false;
            this.btnNext.Click += new EventHandler(this.btnPreviousOrNext_Click);

            this.pnlBtm.Name = "pnlBtm";
            this.pnlBtm.Dock = DockStyle.Bottom;
            this.pnlBtm.Height = 41;
            this.pnlBtm.Controls.Add(this.btnSave);
            this.pnlBtm.Controls.Add(this.btnCancel);
            this.pnlBtm.Controls.Add(this.btnPrevious);
            this.pnlBtm.Controls.Add(this.btnNext);

            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlBtm);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(500, 480);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "fclsRowDialog";
            this.pnlBtm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
