using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.DBManagement.DBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The Sync5000 start, the meter API data profile's objects and the events and alarms page,
    /// run on the main window's thread (MainWindowHost.RunJob).
    /// </summary>
    public static class StartProfileLoggingJobs
    {
        private static TreeView Tree
        {
            get { return (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]; }
        }

        private static void SaveAndOpen(string file)
        {
            ConfigurationController.Instance().SaveConfiguration(file);
            typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
            File.Delete(file);
        }

        /// <summary>
        /// The Sync5000 start as Program.Main runs it for "mdas.prop user password", against
        /// stubs/sync5000.sql's database: a wrong password refused, then the user signed in, the
        /// stored project opened, a device added and saved (File Save), and the project read from
        /// the database again.
        /// </summary>
        public static string[] Sync5000Start()
        {
            string mdas = Path.GetTempFileName();
            File.WriteAllLines(mdas, new[] { "mdas.database.driver=com.mysql.jdbc.Driver", "mdas.database.ip=127.0.0.1",
                "mdas.database.dbname=sync5000", "mdas.database.user=sync5000", "mdas.database.password=sync5000" });
            Func<string> devices = () => string.Join(",", Tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            string stored = Path.GetTempFileName();
            List<string> result = new List<string>();
            string shown;
            try
            {
                ApplicationData.Sync5kmdasFile = mdas;
                result.Add(DBMgmtController.getDataBaseInfo().ToString());
                result.Add(DevicesTests.AnswerMessageBox(() => DBMgmtController.connecttoDBLogin("operator", "wrong"), out shown) + " " + shown);
                result.Add(DBMgmtController.connecttoDBLogin("operator", "op5000").ToString());
                DBMgmtController.LoadfilefromDB();
                File.Copy(ApplicationData.DBloadedFilePath, stored, true);
                ApplicationData.IsConfigSaved = true;
                fclsConfigurator.Instance().OpenFile(ApplicationData.DBloadedFilePath);
                result.Add(devices());
                ConfigurationController.Instance().AddConverter(ConverterList.SYNC221);
                typeof(fclsConfigurator).GetMethod("SaveConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { false });
                File.Delete(ApplicationData.DBloadedFilePath);
                DBMgmtController.LoadfilefromDB();
                fclsConfigurator.Instance().OpenFile(ApplicationData.DBloadedFilePath);
                result.Add(devices());
                // The database gets its stored project back.
                DBMgmtController.SaveConfigToDB(stored, "Config");
            }
            finally
            {
                Properties.Settings.Default.IsConndFrmSync5k = false;
                Properties.Settings.Default.DBValues.Clear();
                Properties.Settings.Default.Save();
                ApplicationData.databaseType = 0;
                ApplicationData.DBloadedFilePath = null;
                ApplicationData.IsConfigSaved = true;
                ProtocolsRoundTripTests.NewConfiguration();
                File.Delete(mdas);
                File.Delete(stored);
            }
            return result.ToArray();
        }

        /// <summary>
        /// On a DLMS API channel's data profile page, Add Objects opens the meter API object dialog
        /// for the 'Instant' tab; an object ticked there and added is shown, and kept after save
        /// and reopen.
        /// </summary>
        public static string[] DataProfileObjectAdded()
        {
            string csv = Path.GetTempFileName();
            File.WriteAllLines(csv, new[]
            {
                "MeterType,DispName,CodeName,Category,OBIS,ScalarOBIS,PType,EvtBitMap,ScaleEnabled,IsProfile",
                "0,Clock of test meter,CLOCK,Data,0.0.1.0.0.255,,0,0,0,0",
                "0,Voltage of test meter,VOLT,Data,1.0.32.7.0.255,1.0.32.7.0.255,0,0,1,0",
            });
            EasyConnect.Communication.MeterAPI.MC_DB_Controller.Instance().fillDataBase(csv);
            File.Delete(csv);
            string macros = Path.Combine(Application.StartupPath, "meterMacro.csv");
            bool copied = !File.Exists(macros);
            if (copied)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "meterMacro.csv"), macros);
            ConfigurationController cc = ConfigurationController.Instance();
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC941));
            string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.APPSettings).Elementkey, ElementType.Channel, ProtocolList.getProtocol("DLMS_API")).key;
            string profileKey = cc.AddConverterChilds(channelKey, ElementType.DataProfile).key;
            Form page = cc.GetSelectedForm(ElementType.DataProfile, profileKey);
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += delegate
            {
                fclsAddMeterAPIObjects dialog = Application.OpenForms.OfType<fclsAddMeterAPIObjects>().FirstOrDefault();
                if (dialog == null)
                    return;
                answer.Stop();
                TreeView objects = (TreeView)dialog.Controls.Find("mainTreeView", true)[0];
                objects.Nodes.Find("Data", false)[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Voltage of test meter").Checked = true;
                ((Button)dialog.Controls.Find("btnAdd", true)[0]).PerformClick();
            };
            answer.Start();
            // The page is not shown here, so its button is clicked as Windows Forms does it.
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.Controls.Find("btnAddObjects", true)[0], new object[] { EventArgs.Empty });
            answer.Stop();
            TabControl tabs = (TabControl)page.Controls.Find("tabNodes", true)[0];
            DataGridView shownObjects = (DataGridView)tabs.TabPages[0].Controls[0];
            string[] result = new string[2];
            result[0] = tabs.TabPages[0].Text + ": " + string.Join(",", shownObjects.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            SaveAndOpen(Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc"));
            DataProfile profile = (DataProfile)cc.GetAllDevices()[0].GetChild(ElementType.APPSettings).ChildList[0].GetChild(ElementType.DataProfile);
            result[1] = string.Join(",", profile.nodeList["Instant"].Select(o => o.displayName));
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            if (copied)
                File.Delete(macros);
            return result;
        }

        private static DataGridViewRow SettingsRow(Form page, string key)
        {
            DataGridView settings = (DataGridView)page.Controls.Find("dgvSettings", true)[0];
            return settings.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == key);
        }

        /// <summary>
        /// Gives a Modbus master station its profile and a row of coil status points.
        /// </summary>
        internal static void AddPoints(string stationKey, string protocol)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(stationKey));
            cc.AddConverterChilds(stationKey, ElementType.Profile, protocol);
            Row row = devCtrlr.CreateNewProfileRow(stationKey, false);
            foreach (string[] kv in new[] { new[] { "OT", "Single Indications" }, new[] { "FT", "Read Coil Status" }, new[] { "Start", "10" }, new[] { "NPOINTS", "2" } })
                ((Parameter)row.Parameters[kv[0]]).XmlInnerText = ((Parameter)row.Parameters[kv[0]]).CellValue = kv[1];
            devCtrlr.SaveProfileRow(stationKey, row, false);
        }

        /// <summary>
        /// On the events and alarms page of a device with a Modbus master station of two points:
        /// historic data logging enabled with an interval on the Settings tab and the first point
        /// logged historically; what the page shows after leaving it and after save and reopen.
        /// </summary>
        public static string[] EventsAndAlarmsLogging()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
            string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key;
            string stationKey = cc.AddConverterChilds(channelKey, ElementType.MasterStation, protocol).key;
            AddPoints(stationKey, protocol);

            Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, device.GetChild(ElementType.EventsAndAlarms).Elementkey);
            SettingsRow(page, "HistoricDataLogging").Cells[1].Value = "Enable";
            SettingsRow(page, "HISLOGINTR").Cells[1].Value = "1200";
            DataGridView points = (DataGridView)page.Controls.Find("dgvDataLogging", true)[0];
            points.Rows[0].Cells["dataLoging"].Value = "Historic Data Logging";
            Func<string> shown = () =>
            {
                Form shownPage = cc.GetSelectedForm(ElementType.EventsAndAlarms, cc.GetAllDevices()[0].GetChild(ElementType.EventsAndAlarms).Elementkey);
                DataGridView shownPoints = (DataGridView)shownPage.Controls.Find("dgvDataLogging", true)[0];
                return SettingsRow(shownPage, "HistoricDataLogging").Cells[1].Value + " " + SettingsRow(shownPage, "HISLOGINTR").Cells[1].Value + ", "
                    + string.Join(",", shownPoints.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["gpID"].Value + "=" + r.Cells["dataLoging"].Value));
            };
            cc.GetSelectedForm(ElementType.Converter, device.Elementkey);
            string[] result = { shown(), null };
            SaveAndOpen(Path.Combine(Path.GetTempPath(), "events-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc"));
            result[1] = shown();
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            return result;
        }
    }

    public class StartProfileLoggingTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public StartProfileLoggingTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void Sync5000StartRefusesAWrongPasswordAndOpensAndSavesBackTheStoredProject()
        {
            string[] shown = window.RunJob(StartProfileLoggingJobs.Sync5000Start);
            Assert.Equal("1", shown[0]);
            Assert.StartsWith("False error: Access denied", shown[1]);
            Assert.Equal(new[] { "True", "SS1 : SYNC221-M1", "SS1 : SYNC221-M1,SS2 : SYNC221-M1" }, shown.Skip(2));
        }

        [Fact]
        public void MeterObjectAddedThroughTheDataProfileDialogIsKept()
        {
            Assert.Equal(new[] { "Instant: Clock of test meter,Voltage of test meter", "Clock of test meter,Voltage of test meter" },
                window.RunJob(StartProfileLoggingJobs.DataProfileObjectAdded));
        }

        [Fact]
        public void PointLoggingAndSettingsAreKeptInTheDeviceDatabase()
        {
            string[] shown = window.RunJob(StartProfileLoggingJobs.EventsAndAlarmsLogging);
            Assert.All(shown, s => Assert.StartsWith("Enable 1200, 1=Historic Data Logging,", s));
        }
    }
}
