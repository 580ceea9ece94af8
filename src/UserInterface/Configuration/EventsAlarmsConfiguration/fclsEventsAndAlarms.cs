using System;
using System.Collections.Generic;
using System.Data;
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
    /// The events and alarms page of a device: its event and alarm settings and the points
    /// configured for data logging in the device's event and alarm database. One page is kept
    /// per device; it gives the events and alarms element its settings and database children
    /// the first time it is opened for it.
    /// </summary>
    public class fclsEventsAndAlarms : Form
    {
        public static Dictionary<string, fclsEventsAndAlarms> listEventsAndAlarmsConf = new Dictionary<string, fclsEventsAndAlarms>();

        private DeviceController devCtrlr;
        private GenericObject eventsAndAlarms;
        private EventsAndAlarmsSettings settings;
        private EventAndAlarmDB eventAlarmDB;

        private TabControl tabControl;
        private DataGridView dgvDataLogging;
        private fclsParameters settingsForm;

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
            if (settings == null)
                settings = new EventsAndAlarmsSettings(devCtrlr, elementKey);
            eventAlarmDB = eventsAndAlarms.GetChild(ElementType.EventsAndAlarmDB) as EventAndAlarmDB;
            if (eventAlarmDB == null)
                eventAlarmDB = new EventAndAlarmDB(devCtrlr, elementKey);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.dgvDataLogging = new DataGridView();
            this.tabControl.Dock = DockStyle.Fill;

            TabPage settingsPage = new TabPage("Settings");
            settingsForm = new fclsParameters(settings.Parameters, true);
            settingsForm.TopLevel = false;
            settingsForm.FormBorderStyle = FormBorderStyle.None;
            settingsForm.Dock = DockStyle.Fill;
            settingsPage.Controls.Add(settingsForm);
            settingsForm.Show();

            TabPage loggingPage = new TabPage("Data Logging");
            this.dgvDataLogging.Dock = DockStyle.Fill;
            this.dgvDataLogging.ReadOnly = true;
            this.dgvDataLogging.AllowUserToAddRows = false;
            this.dgvDataLogging.AllowUserToDeleteRows = false;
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
            Button button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private void ShowList(string listName)
        {
            DataGridViewRow row = dgvDataLogging.CurrentRow;
            Station station = row == null ? null : devCtrlr.GetAllStations().Find(stn => stn.Name == Convert.ToString(row.Cells[EventAndAlarmDB.nodAliasName].Value));
            if (station != null)
                new ListSelectionDlg(listName, listName, station, devCtrlr.DevID).ShowDialog();
        }

        /// <summary>
        /// Shows the data logging configuration held in the device's database.
        /// </summary>
        public void displayDataLogging()
        {
            DataTable table = eventAlarmDB.getFilterRecords("select * from DataLogConfig order by gpID");
            dgvDataLogging.DataSource = table;
        }

        /// <summary>
        /// Keeps the shown rows in step with a profile row that was removed (REMOVE) or renumbered
        /// from pointNum to newPointNum (MODIFY).
        /// </summary>
        public void updateEventAlarmRowlist(int pointNum, int newPointNum, UpdateType type)
        {
            DataTable table = dgvDataLogging.DataSource as DataTable;
            if (table == null || !table.Columns.Contains("gpID"))
                return;
            foreach (DataRow row in table.Select("gpID = " + pointNum))
            {
                if (type == UpdateType.REMOVE)
                    table.Rows.Remove(row);
                else if (type == UpdateType.MODIFY)
                    row["gpID"] = newPointNum;
            }
        }
    }
}
