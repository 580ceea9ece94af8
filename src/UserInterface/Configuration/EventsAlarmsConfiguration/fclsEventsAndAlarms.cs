/*
 * Builds a two-tab page for one device's events-and-alarms element: a Data Logging grid with one
 * row per tag of the master stations' input and output profile rows, and a Settings grid. Instance
 * keeps one page per device id and builds a new one when the element key changes.
 * displayDataLogging reloads the settings, then calls displayPoints, which gets its points from
 * getDataLoggingRows and draws each cell through showCell. A user edit goes through the point's or
 * the settings' ModifyParameter and then into eventAlarmDB. The shared isFilling flag stops the
 * code's own cell writes from being treated as edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.CloudObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.User_Interface.Configuration.DeviceMgmt.EventsAlarmsConfiguration;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.EventsAlarmsConfiguration;

namespace EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration
{
    /// <summary>
    /// The events and alarms page of a device. Data Logging: the device's points (the tags of the
    /// profile rows of its master stations) as DataLoggngRows, whose logging, description, station,
    /// bay, alarms and multiplication factor are edited here and stored in the device's event and
    /// alarm database (DataLogConfig). Settings: the EventsAndAlarmsSettings grid, stored in its
    /// DeviceInfo and NodeInfo tables. Both are read back from that database each time the page
    /// opens. One page is kept per device; it gives the events and alarms element its settings and
    /// database children the first time it is opened for it.
    /// </summary>
    public class fclsEventsAndAlarms : Form
    {
        /// <summary>
        /// Static and keyed by device id, so every caller of Instance shares the same page for a
        /// device as long as its element key matches.
        /// </summary>
        public static Dictionary<string, fclsEventsAndAlarms> listEventsAndAlarmsConf = new Dictionary<string, fclsEventsAndAlarms>();

        private DeviceController devCtrlr;
        /// <summary>
        /// Its ChildList holds the DataLoggngRow points; getDataLoggingRows reuses them by point
        /// number and the settings handler updates each one.
        /// </summary>
        private GenericObject eventsAndAlarms;
        /// <summary>
        /// Taken from the element's children when one is present; otherwise the constructor makes a
        /// new one for the same element key.
        /// </summary>
        private EventsAndAlarmsSettings settings;
        private EventAndAlarmDB eventAlarmDB;

        private TabControl tabControl;
        private DataGridView dgvDataLogging;
        private DataGridView dgvSettings;
        /// <summary>
        /// True while the code itself fills cells. Both CellValueChanged handlers then return at
        /// once, so redrawing never writes back to the database or recurses into the handlers.
        /// </summary>
        private bool isFilling;

        // The point's cells after its logging and description: the parameter key and the caption.
        // The alarm values and the multiplication factor are typed in, the others are chosen.
        private static readonly string[,] pointColumns = {
            { EventAndAlarmDB.stationDesc, EventAlarmConstants.colStatnDesc }, { EventAndAlarmDB.bayDesc, EventAlarmConstants.colBayDesc },
            { EventAndAlarmDB.digAlm, EventAlarmConstants.colDigAlarm }, { EventAndAlarmDB.digOnStatDesc, EventAlarmConstants.colDigOnStatDesc },
            { EventAndAlarmDB.digOffStatDesc, EventAlarmConstants.colDigOffStatDesc }, { EventAndAlarmDB.digInterStatDesc, EventAlarmConstants.colDigInterStatDesc },
            { EventAndAlarmDB.digFaultStatDesc, EventAlarmConstants.colDigFaultStatDesc }, { EventAndAlarmDB.anlgAlm, EventAlarmConstants.colAnlgAlm },
            { EventAndAlarmDB.anlgHHVal, EventAlarmConstants.colAnlgHHval }, { EventAndAlarmDB.anlgHHStatDesc, EventAlarmConstants.colAnlgHHStatDesc },
            { EventAndAlarmDB.anlgLLVal, EventAlarmConstants.colAnlgLLval }, { EventAndAlarmDB.anlgLLStatDesc, EventAlarmConstants.colAnlgLLStatDesc },
            { EventAndAlarmDB.anlgHVal, EventAlarmConstants.colAnlgHval }, { EventAndAlarmDB.anlgHStatDesc, EventAlarmConstants.colAnlgHStatDesc },
            { EventAndAlarmDB.anlgLVal, EventAlarmConstants.colAnlgLval }, { EventAndAlarmDB.anlgLStatDesc, EventAlarmConstants.colAnlgLStatDesc },
            { EventAndAlarmDB.mfactor, EventAlarmConstants.colMFACTOR } };

        /// <summary>
        /// A new page replaces the cached one when the device has none or when the cached page
        /// belongs to another element key. With isUpload true the grids are not refreshed and
        /// nothing is read from the database.
        /// </summary>
        public static fclsEventsAndAlarms Instance(string devID, ConfigurationController configCtrl, string elementKey, bool isUpload)
        {
            fclsEventsAndAlarms form;
            if (!listEventsAndAlarmsConf.TryGetValue(devID, out form) || form.eventsAndAlarms.Elementkey != elementKey)
            {
                form = new fclsEventsAndAlarms(configCtrl.GetDeviceController(devID), elementKey);
                listEventsAndAlarmsConf[devID] = form;
            }
            if (!isUpload)
                form.displayDataLogging();
            return form;
        }

        private fclsEventsAndAlarms(DeviceController devCtrlr, string elementKey)
        {
            this.devCtrlr = devCtrlr;
            eventsAndAlarms = devCtrlr.GetObject(elementKey);
            settings = eventsAndAlarms.GetChild(ElementType.EventsAndAlarmSettings) as EventsAndAlarmsSettings;
            // Both children must exist before any grid is drawn, because displayDataLogging and
            // getDataLoggingRows use them without null checks.
            if (settings == null)
                settings = new EventsAndAlarmsSettings(devCtrlr, elementKey);
            eventAlarmDB = eventsAndAlarms.GetChild(ElementType.EventsAndAlarmDB) as EventAndAlarmDB;
            if (eventAlarmDB == null)
                eventAlarmDB = new EventAndAlarmDB(devCtrlr, elementKey);
            InitializeComponent();
        }

        /// <summary>
        /// Each logging column is named by its parameter key, and showCell and the edit handler use
        /// that name to find point.Parameters. The first four columns (channel, node, tag, group
        /// id) are read-only, and the handlers skip them. Keys ending in "Val" and the mfactor key
        /// become text columns and all other keys become combo columns. Both DataError handlers
        /// cancel the error, so a bad cell value causes no exception dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.dgvDataLogging = new DataGridView();
            this.dgvSettings = new DataGridView();
            this.tabControl.Dock = DockStyle.Fill;

            TabPage settingsPage = new TabPage("Settings");
            this.dgvSettings.Name = "dgvSettings";
            this.dgvSettings.Dock = DockStyle.Fill;
            this.dgvSettings.AllowUserToAddRows = false;
            this.dgvSettings.RowHeadersVisible = false;
            this.dgvSettings.ColumnHeadersVisible = false;
            this.dgvSettings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSettings.CellValueChanged += dgvSettings_CellValueChanged;
            this.dgvSettings.DataError += (s, e) => e.Cancel = true;
            settingsPage.Controls.Add(this.dgvSettings);

            TabPage loggingPage = new TabPage("Data Logging");
            this.dgvDataLogging.Name = "dgvDataLogging";
            this.dgvDataLogging.Dock = DockStyle.Fill;
            this.dgvDataLogging.AllowUserToAddRows = false;
            this.dgvDataLogging.AllowUserToDeleteRows = false;
            this.dgvDataLogging.RowHeadersVisible = false;
            this.dgvDataLogging.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDataLogging.Columns.Add(EventAndAlarmDB.chAliasName, EventAlarmConstants.colChannel);
            this.dgvDataLogging.Columns.Add(EventAndAlarmDB.nodAliasName, EventAlarmConstants.colNode);
            this.dgvDataLogging.Columns.Add(EventAndAlarmDB.tagName, EventAlarmConstants.colTagname);
            this.dgvDataLogging.Columns.Add(EventAndAlarmDB.gpID, EventAlarmConstants.colGpID);
            this.dgvDataLogging.Columns.Add(new DataGridViewComboBoxColumn { Name = EventAndAlarmDB.dataLoging, HeaderText = EventAlarmConstants.colDatalogging });
            this.dgvDataLogging.Columns.Add(EventAndAlarmDB.Disc, EventAlarmConstants.colDesc);
            for (int i = 0; i < pointColumns.GetLength(0); i++)
            {
                string key = pointColumns[i, 0];
                if (key.EndsWith("Val") || key == EventAndAlarmDB.mfactor)
                    this.dgvDataLogging.Columns.Add(key, pointColumns[i, 1]);
                else
                    this.dgvDataLogging.Columns.Add(new DataGridViewComboBoxColumn { Name = key, HeaderText = pointColumns[i, 1] });
            }
            foreach (DataGridViewColumn column in this.dgvDataLogging.Columns)
                column.MinimumWidth = 120;
            for (int i = 0; i < 4; i++)
                this.dgvDataLogging.Columns[i].ReadOnly = true;
            this.dgvDataLogging.CellValueChanged += dgvDataLogging_CellValueChanged;
            this.dgvDataLogging.DataError += (s, e) => e.Cancel = true;
            loggingPage.Controls.Add(this.dgvDataLogging);
            // The cloud selection of the device's points, and the station and bay lists of the
            // selected row's station.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.Add(NewButton("btnCloud", "Cloud Configuration", (s, e) => new fclsCloudConfig(new CloudConfigDBHandler(devCtrlr, eventAlarmDB)).ShowDialog()));
            buttons.Controls.Add(NewButton("btnStations", "Stations", (s, e) => ShowList("Stations")));
            buttons.Controls.Add(NewButton("btnBays", "Bays", (s, e) => ShowList("Bays")));
            loggingPage.Controls.Add(buttons);

            this.tabControl.TabPages.Add(loggingPage);
            this.tabControl.TabPages.Add(settingsPage);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Text = "Events and Alarms";
        }

        private static Button NewButton(string name, string text, EventHandler click)
        {
            // AutoSize lets the FlowLayoutPanel size each button to its text.
            Button button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private void ShowList(string listName)
        {
            // The station is looked up by the node name held in the current row's point. With no
            // current row or no matching station, no dialog opens.
            DataGridViewRow row = dgvDataLogging.CurrentRow;
            Station station = row == null ? null : devCtrlr.GetStation(((DataLoggngRow)row.Tag).logData.node);
            if (station != null)
            {
                new ListSelectionDlg(listName, listName, station, devCtrlr.DevID).ShowDialog();
                // The rows are rebuilt after the dialog closes so that the station and bay combo
                // lists show what was changed in it.
                displayPoints();
            }
        }

        /// <summary>
        /// Reads the settings and the points' data logging back from the device's database and
        /// shows them.
        /// </summary>
        public void displayDataLogging()
        {
            // The flag covers only the settings-grid fill; displayPoints sets and clears it again
            // for the points.
            isFilling = true;
            settings.updateNodeInfo();
            eventAlarmDB.getDeviceSettings();
            eventAlarmDB.getNodeSettings();
            // The three calls before this one run first so the grid is drawn from
            // settings.Parameters after they have run.
            dgvParamFns.DisplayParameters(dgvSettings, settings.Parameters);
            isFilling = false;
            // Called last because getDataLoggingRows reads the three logging settings that were
            // just refreshed.
            displayPoints();
        }

        private void displayPoints()
        {
            isFilling = true;
            // Every row is rebuilt, not updated. Each row's Tag holds its DataLoggngRow, which
            // showCell and the edit handler read back.
            dgvDataLogging.Rows.Clear();
            foreach (DataLoggngRow point in getDataLoggingRows())
            {
                DataGridViewRow row = dgvDataLogging.Rows[dgvDataLogging.Rows.Add()];
                row.Tag = point;
                foreach (DataGridViewColumn column in dgvDataLogging.Columns)
                    showCell(row, column);
            }
            isFilling = false;
        }

        /// <summary>
        /// Shows the point's parameter of the column's key: its value, the choices of a combo cell
        /// (the station's configured stations or bays, the configured event states, or the
        /// parameter's list) and, past the first four columns, read-only when the point has no such
        /// parameter or it is not enabled.
        /// </summary>
        private static void showCell(DataGridViewRow row, DataGridViewColumn column)
        {
            DataLoggngRow point = (DataLoggngRow)row.Tag;
            // A point that has no parameter for this column's key gets an empty cell value and,
            // past the fourth column, a locked grey cell.
            Parameter param = (Parameter)point.Parameters[column.Name];
            string value = param == null ? string.Empty : param.CellValue ?? string.Empty;
            DataGridViewCell cell = row.Cells[column.Index];
            DataGridViewComboBoxCell combo = cell as DataGridViewComboBoxCell;
            if (combo != null)
            {
                // Station and bay columns take the point's own lists, and any other "StatDesc"
                // column takes the event states. Remaining combo columns take the display texts of
                // the parameter's DisplayList, or no items when the point lacks that parameter.
                IEnumerable<string> items = column.Name == EventAndAlarmDB.stationDesc ? point.getStationList() : column.Name == EventAndAlarmDB.bayDesc ? point.getBayList()
                    : column.Name.EndsWith("StatDesc") ? point.getEventStates() : param == null ? null : param.DisplayList.Cast<ComboBoxRange>().Select(r => r.displayText);
                combo.Items.Clear();
                // The list starts with one empty entry, then drops other empty strings and
                // duplicates. The current value is appended if it is missing, so setting
                // cell.Value always matches an item. For example, items {"", "Bay1", "Bay1"} with
                // value "Old" become {"", "Bay1", "Old"}.
                combo.Items.Add(string.Empty);
                combo.Items.AddRange((items ?? new string[0]).Where(i => i != string.Empty).Distinct().ToArray());
                if (!combo.Items.Contains(value))
                    combo.Items.Add(value);
            }
            cell.Value = value;
            // The first four columns are read-only for the whole column, so their cell state and
            // colour are left alone.
            if (column.Index < 4)
                return;
            // A disabled or missing parameter locks the cell and greys it; an enabled one unlocks
            // it and restores the window colour.
            cell.ReadOnly = param == null || !param.IsCellEnabled;
            cell.Style.BackColor = cell.ReadOnly ? Color.LightGray : SystemColors.Window;
        }

        /// <summary>
        /// One DataLoggngRow a tag of each input and output profile row of the master stations, up
        /// to the row's points, numbered on from the row number, made once with what the database holds for it.
        /// </summary>
        private List<DataLoggngRow> getDataLoggingRows()
        {
            List<DataLoggngRow> points = new List<DataLoggngRow>();
            // Each logging kind counts as on only when its setting holds its own value (1, 2 or
            // 4). Any other value, such as "1" for the historic setting, counts as off.
            bool isInstant = ((Parameter)settings.Parameters["InstantaneousDataLogging"]).XmlInnerText == "1";
            bool isHistoric = ((Parameter)settings.Parameters["HistoricDataLogging"]).XmlInnerText == "2";
            bool isEvent = ((Parameter)settings.Parameters["EventDataLogging"]).XmlInnerText == "4";
            foreach (Station stn in devCtrlr.GetAllStations())
            {
                // Only master stations count, and of their children only profile rows whose basic
                // type is digital or analog input or output.
                if (stn.ElementType != ElementType.MasterStation)
                    continue;
                foreach (GenericObject child in stn.ChildList)
                {
                    Row row = child as Row;
                    if (row == null || row.ElementType != ElementType.ProfileRow || !(row.BasicType == BasicTypes.DIGITAL_INPUT || row.BasicType == BasicTypes.ANALOG_INPUT
                        || row.BasicType == BasicTypes.DIGITAL_OUTPUT || row.BasicType == BasicTypes.ANALOG_OUTPUT))
                        continue;
                    Parameter nameParam = (Parameter)row.Parameters["NAME"];
                    Parameter nPointsParam = (Parameter)row.Parameters["NPOINTS"];
                    // A row holds the numbers from its row number for its NPOINTS points (1 without it).
                    string[] tags = nameParam == null ? new string[0] : nameParam.XmlInnerText.Split(':').Take(nPointsParam == null ? 1 : Convert.ToInt32(nPointsParam.XmlInnerText)).ToArray();
                    for (int i = 0; i < tags.Length; i++)
                    {
                        // Tags are numbered on from the row number: row 10 with tags A and B gives
                        // points 10 and 11.
                        int gpID = row.RowNumber + i;
                        // An existing child with the same point number is reused, so edits made
                        // since the page opened are kept. Only a missing point is built from the
                        // stored database row.
                        DataLoggngRow point = eventsAndAlarms.ChildList.OfType<DataLoggngRow>().FirstOrDefault(p => p.pointNum == gpID);
                        bool isNew = point == null;
                        EventAlarmConstants.DataLoggingStruct logData = isNew ? getStoredPoint(gpID) : point.logData;
                        // The channel number comes from casting the station's parent to Channel.
                        // The channel, station and tag names are refreshed on every call, even for
                        // reused points.
                        logData.chID = ((Channel)stn.Parent).ChannelNo;
                        logData.channel = stn.Parent.displayName;
                        logData.node = stn.displayName;
                        logData.tagname = tags[i];
                        logData.gpID = gpID;
                        if (isNew)
                            point = new DataLoggngRow(eventsAndAlarms, logData, row.BasicType, logData.resourceType, logData.startUpVal,
                                isInstant, isHistoric, isEvent, devCtrlr, new List<string>(), null, null);
                        // A new point takes its stored values, a shown one the names of its channel,
                        // station and tag again, through the point's rules; the logging first, since
                        // it locks or unlocks the cells of the alarms that follow it.
                        Hashtable values = (isNew ? logData.ParamValues : null) ?? new Hashtable();
                        values[EventAlarmConstants.chID] = logData.chID.ToString();
                        values[EventAlarmConstants.chAliasName] = logData.channel;
                        values[EventAlarmConstants.nodAliasName] = logData.node;
                        values[EventAlarmConstants.tagName] = logData.tagname;
                        if (values.ContainsKey(EventAlarmConstants.dataLoging))
                        {
                            logData.ParamValues = new Hashtable { { EventAlarmConstants.dataLoging, values[EventAlarmConstants.dataLoging] } };
                            point.updatelogData(logData);
                            // Removed after being applied so that the second update does not apply
                            // the logging value again.
                            values.Remove(EventAlarmConstants.dataLoging);
                        }
                        logData.ParamValues = values;
                        point.updatelogData(logData);
                        // Only new points are registered here. Points that already exist are
                        // registered or removed by the edit handler when they change.
                        if (isNew && point.isDataConfigured())
                            eventAlarmDB.addtoConfiguredRows(point);
                        points.Add(point);
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// The point's DataLogConfig row as a DataLoggingStruct whose ParamValues hold the row, or
        /// one that logs nothing.
        /// </summary>
        private EventAlarmConstants.DataLoggingStruct getStoredPoint(int gpID)
        {
            // Defaults: the numeric keys start as "0" and the name keys as empty strings, so a
            // point with no stored row does not log.
            Hashtable values = new Hashtable();
            foreach (string key in new[] { EventAlarmConstants.chID, EventAlarmConstants.gpID, EventAlarmConstants.dataLoging, EventAlarmConstants.prepareForCloud,
                EventAlarmConstants.enableEvent, EventAlarmConstants.resourceType, EventAlarmConstants.startUp })
                values[key] = "0";
            foreach (string key in new[] { EventAlarmConstants.chAliasName, EventAlarmConstants.nodAliasName, EventAlarmConstants.tagName, EventAlarmConstants.Disc,
                EventAlarmConstants.station, EventAlarmConstants.bay })
                values[key] = string.Empty;
            DataRow stored = eventAlarmDB.selectRecord(gpID);
            if (stored != null)
            {
                // Every column of the stored row is copied under its own column name. The four
                // database column names are then copied onto the keys that the struct reads.
                foreach (DataColumn column in stored.Table.Columns)
                    values[column.ColumnName] = Convert.ToString(stored[column]);
                values[EventAlarmConstants.prepareForCloud] = values["PREPARE_FOR_CLOUD"];
                values[EventAlarmConstants.enableEvent] = values["CLOUD_EVENT_ENABLE"];
                values[EventAlarmConstants.resourceType] = values["RESOURCE_TYPE"];
                values[EventAlarmConstants.startUp] = values["STARTUP"];
            }
            EventAlarmConstants.DataLoggingStruct logData = new EventAlarmConstants.DataLoggingStruct(values);
            // Without a stored row, ParamValues is cleared. getDataLoggingRows then falls back to
            // an empty Hashtable and applies only the names, so these defaults shape only the
            // struct itself.
            if (stored == null)
                logData.ParamValues = null;
            return logData;
        }

        /// <summary>
        /// A point's cell edited: the row takes it, its cells that this locks, unlocks or changes are
        /// shown again, and the device's database keeps the point while it is configured.
        /// </summary>
        private void dgvDataLogging_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skips the code's own writes, the header row and the four read-only columns.
            if (isFilling || e.RowIndex < 0 || e.ColumnIndex < 4)
                return;
            DataGridViewRow row = dgvDataLogging.Rows[e.RowIndex];
            DataLoggngRow point = (DataLoggngRow)row.Tag;
            Parameter param = (Parameter)point.Parameters[dgvDataLogging.Columns[e.ColumnIndex].Name];
            if (param == null)
                return;
            List<Parameter> changed;
            // The cell's display text is turned into the parameter's XML value. The changed list
            // receives the parameters the point altered, which can include dependent cells.
            point.ModifyParameter(param, param.GetXmlValue(Convert.ToString(row.Cells[e.ColumnIndex].Value)), out changed, UpdateType.MODIFY);
            isFilling = true;
            // Only changed parameters that have a column are redrawn, and this runs under
            // isFilling so the redraw does not call this handler again.
            foreach (Parameter p in changed.Where(p => dgvDataLogging.Columns.Contains(p.Key)))
                showCell(row, dgvDataLogging.Columns[p.Key]);
            isFilling = false;
            Hashtable values = new Hashtable();
            foreach (Parameter p in point.Parameters.Values)
                values[p.Key] = p.XmlInnerText;
            // The point's logData is rebuilt from every parameter's XML text, keyed by parameter
            // key.
            point.logData = new EventAlarmConstants.DataLoggingStruct(values);
            // The point's stored row and its configured-rows entry are deleted first and written
            // back only while the point is still configured. Turning logging off therefore leaves
            // no row, and an edit never adds a second one.
            eventAlarmDB.deleteRows(point.logData, "DataLogConfig");
            eventAlarmDB.deleteConfiguredRows(point);
            if (point.isDataConfigured())
            {
                eventAlarmDB.insertAllDataPoints(new List<EventAlarmConstants.DataLoggingStruct> { point.logData }, "DataLogConfig");
                eventAlarmDB.addtoConfiguredRows(point);
            }
            // Marks the configuration as unsaved.
            ApplicationData.IsConfigSaved = false;
        }

        /// <summary>
        /// A setting edited: the settings take it, the device's database keeps the device and node
        /// settings, and the points offer the logging kinds that are enabled.
        /// </summary>
        private void dgvSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits in column 1, the value column, are handled.
            if (isFilling || e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            isFilling = true;
            try
            {
                Parameter param = (Parameter)dgvSettings.Rows[e.RowIndex].Tag;
                string xmlValue = param.GetXmlValue(Convert.ToString(dgvSettings.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                // An invalid value is put back from param.CellValue. The flag is cleared before
                // returning early, and in that case the points are not redrawn.
                if (!dgvParamFns.ValidateParam(eventsAndAlarms.Elementkey, param, xmlValue))
                {
                    dgvSettings.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                    isFilling = false;
                    return;
                }
                List<Parameter> changed;
                settings.ModifyParameter(param, xmlValue, out changed, UpdateType.MODIFY);
                dgvParamFns.ModifyDependencyParameters(dgvSettings, changed);
                if (param.Key == "MAXHISTLIMIT")
                {
                    // The limit is stored for the station named by the NODEID setting, and then
                    // the whole NodeInfo map is written.
                    settings.getNodeHistLimitInfo()[devCtrlr.GetStation(((Parameter)settings.Parameters["NODEID"]).CellValue)] = Convert.ToInt32(xmlValue);
                    eventAlarmDB.insertRows(settings.getNodeHistLimitInfo(), "NodeInfo");
                }
                eventAlarmDB.insertRows(settings.getDeviceInfo(), "DeviceInfo");
                // Runs for every setting edit. A point gets false only when the new XML value is
                // "0".
                foreach (DataLoggngRow point in eventsAndAlarms.ChildList.OfType<DataLoggngRow>())
                    point.modifydataloggingParam(xmlValue != "0", param);
                ApplicationData.IsConfigSaved = false;
            }
            catch (Exception ex)
            {
                // Any failure while applying the setting is shown in a message box. The flag is
                // then cleared and the points are redrawn as on success.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            isFilling = false;
            displayPoints();
        }

        /// <summary>
        /// Keeps the shown rows in step with a profile row that was removed (REMOVE) or renumbered
        /// from pointNum to newPointNum (MODIFY).
        /// </summary>
        public void updateEventAlarmRowlist(int pointNum, int newPointNum, UpdateType type)
        {
            // ToList takes a snapshot, so rows can be removed while looping. For MODIFY only the
            // shown group id cell changes; the point's own pointNum is not touched here.
            foreach (DataGridViewRow row in dgvDataLogging.Rows.Cast<DataGridViewRow>().ToList())
            {
                if (((DataLoggngRow)row.Tag).pointNum != pointNum)
                    continue;
                if (type == UpdateType.REMOVE)
                    dgvDataLogging.Rows.Remove(row);
                else if (type == UpdateType.MODIFY)
                    row.Cells[EventAndAlarmDB.gpID].Value = newPointNum;
            }
        }
    }
}
