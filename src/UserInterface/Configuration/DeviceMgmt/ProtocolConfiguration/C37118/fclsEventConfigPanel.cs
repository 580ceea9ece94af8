/*
 * Shows a C37.118 master station's PDC events in an editable grid, one row per event, with each
 * row's Tag holding its PDCEvents object so later steps can find the event behind a row. The
 * constructor builds the grid, fills both PMU combo columns from the station's super dataset, and
 * only then adds the rows. Add builds an event, saves it and appends its row; Delete removes the
 * selected events from the collection and the device controller; Save copies every row back into
 * its event, refreshes the event's parameters, and saves. All three are reached through the button
 * panel, which is hidden when the configuration is not editable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118
{
    /// <summary>
    /// The event tab of a C37.118 master (PDC) station: its PDC events in a grid, one row each,
    /// with the PMU and reference PMU picked from the PMUs of the station's configuration file.
    /// Add and delete act at once; Save writes the grid's values into the events and saves them.
    /// </summary>
    public class fclsEventConfigPanel : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private C37118MasterStation station;

        private DataGridView dgvEvents;
        private DataGridViewComboBoxColumn colPMU;
        private DataGridViewComboBoxColumn colRefPMU;
        private FlowLayoutPanel panBtns;

        public fclsEventConfigPanel(ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            // Throws InvalidCastException when the station passed in is not a C37118MasterStation.
            this.station = (C37118MasterStation)station;
            InitializeComponent();
            if (!GlobalData.ApplicationData.isConfEditable)
                panBtns.Visible = false;
            // The PMU lists must be filled before DisplayEvents, because AddEventRow checks them
            // to decide what a PMU cell shows.
            populatePMUList();
            populateRefPMUList();
            DisplayEvents();
        }

        /// <summary>
        /// The PMUs an event can watch: those of the super dataset.
        /// </summary>
        public void populatePMUList()
        {
            FillPMUs(colPMU);
        }

        /// <summary>
        /// The PMUs an event can compare with: those of the super dataset.
        /// </summary>
        public void populateRefPMUList()
        {
            FillPMUs(colRefPMU);
        }

        /// <summary>
        /// Rebuilds one combo column's choices. A blank entry always comes first, so a row can show
        /// no PMU. When there is no super dataset, the blank entry is the only choice.
        /// </summary>
        private void FillPMUs(DataGridViewComboBoxColumn column)
        {
            column.Items.Clear();
            column.Items.Add(string.Empty);
            C37118MasterDataSet super = station.DataSetCollection.DataSetSuper;
            if (super == null)
                return;
            foreach (C37118MasterPMU pmu in super.pmuList)
            {
                // A PMU name appearing twice in the super dataset is listed once.
                if (!column.Items.Contains(pmu.pmuName))
                    column.Items.Add(pmu.pmuName);
            }
        }

        private void DisplayEvents()
        {
            // Clearing first lets this run again without doubling the rows.
            dgvEvents.Rows.Clear();
            foreach (PDCEvents pdcEvent in station.EventCollection)
                AddEventRow(pdcEvent);
        }

        private void AddEventRow(PDCEvents pdcEvent)
        {
            int rowIndex = dgvEvents.Rows.Add();
            DataGridViewRow row = dgvEvents.Rows[rowIndex];
            // SaveEvents and the delete handler get the event back from this Tag.
            row.Tag = pdcEvent;
            row.Cells["TAG"].Value = pdcEvent.TagName;
            row.Cells["TYPE"].Value = pdcEvent.EventType;
            row.Cells["COND"].Value = pdcEvent.Operation;
            row.Cells["THRSHLD"].Value = pdcEvent.Threshold;
            row.Cells["DELAY"].Value = pdcEvent.Delay;
            row.Cells["DESC"].Value = pdcEvent.Desc;
            // A stored PMU name that is not in the list is shown as blank, so the combo cell only
            // holds a value it lists; Save then writes that blank back.
            row.Cells["STN"].Value = colPMU.Items.Contains(pdcEvent.PMU) ? pdcEvent.PMU : string.Empty;
            row.Cells["CHNM"].Value = pdcEvent.PMUMeasurement;
            row.Cells["REFSTN"].Value = colRefPMU.Items.Contains(pdcEvent.RefPMU) ? pdcEvent.RefPMU : string.Empty;
            row.Cells["REFCHNM"].Value = pdcEvent.RefPMUMeasurement;
            row.Cells["SVRTY"].Value = pdcEvent.Severity;
            // Only an IsEnabled of 1 shows as ticked; any other number shows unticked.
            row.Cells["ENABLED"].Value = pdcEvent.IsEnabled == 1;
        }

        /// <summary>
        /// A new event of the station, numbered with the next free event ID.
        /// </summary>
        public PDCEvents AddEvent()
        {
            PDCEvents pdcEvent = new PDCEvents(station);
            // The ID comes from the station; for a station named PDC1 and next ID 3, the tag
            // becomes PDC1_Event_3.
            pdcEvent.EventID = Convert.ToString(station.getNextEventID());
            pdcEvent.TagName = station.Name + "_Event_" + pdcEvent.EventID;
            pdcEvent.PMUNodeID = Convert.ToString(station.StationNo);
            // The XML values are refreshed before the event is added and saved, so the saved event
            // carries the values just set.
            pdcEvent.setInterXmlVal();
            station.EventCollection.Add(pdcEvent);
            // The event is saved as soon as it is made, before its row exists, so an added event
            // does not wait for Save.
            protocolConfigCtrlr.SaveElement(station, pdcEvent, false);
            AddEventRow(pdcEvent);
            return pdcEvent;
        }

        /// <summary>
        /// Writes every row into its event and saves the station's events.
        /// </summary>
        public void SaveEvents()
        {
            // Commits the cell still being edited; otherwise its new value would not yet be in the
            // row read below.
            dgvEvents.EndEdit();
            foreach (DataGridViewRow row in dgvEvents.Rows)
            {
                PDCEvents pdcEvent = (PDCEvents)row.Tag;
                // TAG is read-only in the grid and is not written back.
                pdcEvent.EventType = Convert.ToString(row.Cells["TYPE"].Value);
                pdcEvent.Operation = Convert.ToString(row.Cells["COND"].Value);
                pdcEvent.Threshold = Convert.ToString(row.Cells["THRSHLD"].Value);
                pdcEvent.Delay = Convert.ToString(row.Cells["DELAY"].Value);
                pdcEvent.Desc = Convert.ToString(row.Cells["DESC"].Value);
                pdcEvent.PMU = Convert.ToString(row.Cells["STN"].Value);
                pdcEvent.PMUMeasurement = Convert.ToString(row.Cells["CHNM"].Value);
                pdcEvent.RefPMU = Convert.ToString(row.Cells["REFSTN"].Value);
                pdcEvent.RefPMUMeasurement = Convert.ToString(row.Cells["REFCHNM"].Value);
                pdcEvent.Severity = Convert.ToString(row.Cells["SVRTY"].Value);
                // An empty check cell converts to false and is stored as 0.
                pdcEvent.IsEnabled = Convert.ToBoolean(row.Cells["ENABLED"].Value) ? 1 : 0;
                pdcEvent.setInterXmlVal();
                // After setInterXmlVal, each parameter's CellValue is set to its XML text so the
                // two agree.
                foreach (EasyConnectObjects.Parameter param in pdcEvent.Parameters.Values)
                    param.CellValue = param.XmlInnerText;
            }
            // Saving an event writes all the station's events again.
            if (station.EventCollection.Count > 0)
                protocolConfigCtrlr.SaveElement(station, station.EventCollection[0], false);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try { AddEvent(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvEvents.SelectedRows == null || dgvEvents.SelectedRows.Count < 1)
                {
                    MessageBox.Show(Resource.pleaseselectone, Resource.delete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(Resource.doyouwanttodelete + " " + dgvEvents.SelectedRows.Count, Resource.delete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // Runs from the last selected row down, so removing a row never shifts the indexes
                // still to be visited.
                for (int i = dgvEvents.SelectedRows.Count - 1; i > -1; i--)
                {
                    PDCEvents pdcEvent = (PDCEvents)dgvEvents.SelectedRows[i].Tag;
                    station.EventCollection.Remove(pdcEvent);
                    // Each event leaves the collection and the device controller before its row
                    // leaves the grid.
                    protocolConfigCtrlr.getDeviceController().deletePDCEvent(pdcEvent);
                    dgvEvents.Rows.Remove(dgvEvents.SelectedRows[i]);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try { SaveEvents(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// The column names TAG to ENABLED are the keys AddEventRow and SaveEvents use. DataError
        /// is cancelled, so a cell value a combo does not list raises no error dialog. The panel
        /// flows right to left, so Save, added first, sits rightmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvEvents = new DataGridView();
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.Dock = DockStyle.Fill;
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AllowUserToDeleteRows = false;
            this.dgvEvents.RowHeadersVisible = false;
            this.dgvEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvents.BackgroundColor = SystemColors.Control;
            this.dgvEvents.DataError += delegate (object s, DataGridViewDataErrorEventArgs e) { e.Cancel = true; };
            this.dgvEvents.Columns.Add("TAG", "Tag");
            this.dgvEvents.Columns["TAG"].ReadOnly = true;
            this.dgvEvents.Columns.Add("TYPE", "Type");
            this.dgvEvents.Columns.Add("COND", "Condition");
            this.dgvEvents.Columns.Add("THRSHLD", "Threshold");
            this.dgvEvents.Columns.Add("DELAY", "Delay");
            this.dgvEvents.Columns.Add("DESC", "Description");
            this.colPMU = new DataGridViewComboBoxColumn();
            this.colPMU.Name = "STN";
            this.colPMU.HeaderText = "PMU";
            this.dgvEvents.Columns.Add(this.colPMU);
            this.dgvEvents.Columns.Add("CHNM", "Measurement");
            this.colRefPMU = new DataGridViewComboBoxColumn();
            this.colRefPMU.Name = "REFSTN";
            this.colRefPMU.HeaderText = "Reference PMU";
            this.dgvEvents.Columns.Add(this.colRefPMU);
            this.dgvEvents.Columns.Add("REFCHNM", "Reference Measurement");
            this.dgvEvents.Columns.Add("SVRTY", "Severity");
            DataGridViewCheckBoxColumn colEnabled = new DataGridViewCheckBoxColumn();
            colEnabled.Name = "ENABLED";
            colEnabled.HeaderText = "Enabled";
            this.dgvEvents.Columns.Add(colEnabled);

            this.panBtns = new FlowLayoutPanel();
            this.panBtns.Dock = DockStyle.Bottom;
            this.panBtns.Height = 35;
            this.panBtns.FlowDirection = FlowDirection.RightToLeft;
            this.panBtns.Controls.Add(NewButton(Resource.save, new EventHandler(btnSave_Click)));
            this.panBtns.Controls.Add(NewButton(Resource.delete, new EventHandler(btnDelete_Click)));
            this.panBtns.Controls.Add(NewButton(Resource.add, new EventHandler(btnAdd_Click)));

            this.Controls.Add(this.dgvEvents);
            this.Controls.Add(this.panBtns);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ClientSize = new Size(700, 400);
            this.Name = "fclsEventConfigPanel";
            this.Text = "Events";
        }
    }
}
