/*
 * Static jobs that run on the main window's thread through RunJob, and the xunit class that calls
 * them and checks what they return. The jobs drive the configurator through its singletons, and
 * through reflection for its private open and save methods. Each job returns plain strings read
 * from the tree, the pages or the model, so the assertions run off the UI thread. The jobs reset
 * the shared configuration before or after their work, by setting IsConfigSaved and calling
 * NewConfiguration, so tests in the shared window do not see each other's devices.
 */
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
        /// <summary>
        /// The device nodes are read from the first node's first child; the devices function below
        /// relies on that shape.
        /// </summary>
        private static TreeView Tree
        {
            get { return (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]; }
        }

        private static void SaveAndOpen(string file)
        {
            ConfigurationController.Instance().SaveConfiguration(file);
            // Invokes the configurator's private OpenConfiguration, as opening from the menu
            // would; the temporary file is deleted afterwards.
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
            // A temporary properties file with the database connection settings; Sync5kmdasFile
            // points at it for the calls below.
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
                // The wrong password opens a message box, which is answered; its text is appended
                // to the login result, giving "False error: Access denied...".
                result.Add(DevicesTests.AnswerMessageBox(() => DBMgmtController.connecttoDBLogin("operator", "wrong"), out shown) + " " + shown);
                result.Add(DBMgmtController.connecttoDBLogin("operator", "op5000").ToString());
                DBMgmtController.LoadfilefromDB();
                // A copy of the loaded project is kept so the database can be given it back at the
                // end.
                File.Copy(ApplicationData.DBloadedFilePath, stored, true);
                // Marked as saved, so opening the file does not ask to save the current project.
                ApplicationData.IsConfigSaved = true;
                fclsConfigurator.Instance().OpenFile(ApplicationData.DBloadedFilePath);
                result.Add(devices());
                ConfigurationController.Instance().AddConverter(ConverterList.SYNC221);
                // Invokes the private SaveConfiguration with false, as File Save does, which
                // stores the project in the database.
                typeof(fclsConfigurator).GetMethod("SaveConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { false });
                // The local file is deleted, so the next load has to fetch the project from the
                // database again.
                File.Delete(ApplicationData.DBloadedFilePath);
                DBMgmtController.LoadfilefromDB();
                fclsConfigurator.Instance().OpenFile(ApplicationData.DBloadedFilePath);
                result.Add(devices());
                // The database gets its stored project back.
                DBMgmtController.SaveConfigToDB(stored, "Config");
            }
            finally
            {
                // The finally block resets the settings and static state even when a step throws,
                // so later tests start clean.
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
        /// A DLMS API channel's data profile page, from the program's start, shows its 'Instant'
        /// tab with the default objects of the shipped catalogue; Add Objects opens the meter API
        /// object dialog with the catalogue's categories and objects; an object ticked there and
        /// added is shown, and kept after save and reopen.
        /// </summary>
        public static string[] DataProfileObjectAdded()
        {
            return MeterCatalogueJobs.FromTheProgramStart(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Form page = MeterCatalogueJobs.ProfilePage();
                // Holds four readings: the page first, the add dialog's text, the page after the
                // add, and the model after save and reopen.
                string[] result = new string[4];
                result[0] = MeterCatalogueJobs.Shown(page);
                result[1] = MeterCatalogueJobs.AddObjects(page, "Voltage");
                result[2] = MeterCatalogueJobs.Shown(page);
                // The temporary name uses 8 hex characters of a GUID, so runs do not overwrite
                // each other's files.
                SaveAndOpen(Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc"));
                // After reopen, the profile is found again from the first device of the loaded
                // configuration: the DataProfile of the first child under its APPSettings.
                DataProfile profile = (DataProfile)cc.GetAllDevices()[0].GetChild(ElementType.APPSettings).ChildList[0].GetChild(ElementType.DataProfile);
                result[3] = string.Join(",", profile.nodeList["Instant"].Select(o => o.displayName));
                ApplicationData.IsConfigSaved = true;
                ProtocolsRoundTripTests.NewConfiguration();
                return result;
            });
        }

        /// <summary>
        /// Returns the first row whose Parameter tag has the key; First throws if no row matches.
        /// </summary>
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
            // Both XmlInnerText and CellValue are set for each parameter, giving 2 coil status
            // points starting at 10.
            foreach (string[] kv in new[] { new[] { "OT", "Single Indications" }, new[] { "FT", "Read Coil Status" }, new[] { "Start", "10" }, new[] { "NPOINTS", "2" } })
                ((Parameter)row.Parameters[kv[0]]).XmlInnerText = ((Parameter)row.Parameters[kv[0]]).CellValue = kv[1];
            // Stores the row in the station's profile.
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
            // Marked as saved so NewConfiguration starts an empty project without asking.
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
            string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key;
            string stationKey = cc.AddConverterChilds(channelKey, ElementType.MasterStation, protocol).key;
            AddPoints(stationKey, protocol);

            Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, device.GetChild(ElementType.EventsAndAlarms).Elementkey);
            // The cell values are set directly, without an editing control.
            SettingsRow(page, "HistoricDataLogging").Cells[1].Value = "Enable";
            SettingsRow(page, "HISLOGINTR").Cells[1].Value = "1200";
            DataGridView points = (DataGridView)page.Controls.Find("dgvDataLogging", true)[0];
            // The first point row is the one logged historically; the other keeps its default.
            points.Rows[0].Cells["dataLoging"].Value = "Historic Data Logging";
            Func<string> shown = () =>
            {
                // Looks the page up again from the first device of the current configuration, so
                // after reopen it reads the loaded device and not the old object.
                Form shownPage = cc.GetSelectedForm(ElementType.EventsAndAlarms, cc.GetAllDevices()[0].GetChild(ElementType.EventsAndAlarms).Elementkey);
                DataGridView shownPoints = (DataGridView)shownPage.Controls.Find("dgvDataLogging", true)[0];
                return SettingsRow(shownPage, "HistoricDataLogging").Cells[1].Value + " " + SettingsRow(shownPage, "HISLOGINTR").Cells[1].Value + ", "
                    + string.Join(",", shownPoints.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["gpID"].Value + "=" + r.Cells["dataLoging"].Value));
            };
            // Opens the device's own page, leaving the events and alarms page as a user would,
            // before the first reading.
            cc.GetSelectedForm(ElementType.Converter, device.Elementkey);
            string[] result = { shown(), null };
            // The second reading, after save and reopen, must match the first.
            SaveAndOpen(Path.Combine(Path.GetTempPath(), "events-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc"));
            result[1] = shown();
            ApplicationData.IsConfigSaved = true;
            ProtocolsRoundTripTests.NewConfiguration();
            return result;
        }
    }

    /// <summary>
    /// Runs each job on the shared main window and checks the strings it returns.
    /// </summary>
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
            // The database-info result is expected as "1".
            Assert.Equal("1", shown[0]);
            Assert.StartsWith("False error: Access denied", shown[1]);
            // After the skip come the successful login, the devices of the stored project, and the
            // devices after the save, which add the new device.
            Assert.Equal(new[] { "True", "SS1 : SYNC221-M1", "SS1 : SYNC221-M1,SS2 : SYNC221-M1" }, shown.Skip(2));
        }

        [Fact]
        public void MeterObjectAddedThroughTheDataProfileDialogIsKept()
        {
            Assert.Equal(new[]
            {
                "Instant: Clock,Meter Serial Number",
                "Data: Clock,Meter Serial Number,Voltage,Current,Active Power,Active Energy Import; Historical Data: Billing Date; Settings: Voltage Limiter; Controls: Disconnect Control",
                "Instant: Clock,Meter Serial Number,Voltage", "Clock,Meter Serial Number,Voltage",
            }, window.RunJob(StartProfileLoggingJobs.DataProfileObjectAdded));
        }

        [Fact]
        public void DeleteTakesTheSelectedObjectOutAndKeepsTheDefaults()
        {
            Assert.Equal(new[]
            {
                "Instant: Clock,Meter Serial Number,Current,Active Energy Import",
                "",
                "Instant: Clock,Meter Serial Number,Active Energy Import",
                "Delete: Default Object 'Clock' of 'Instant' cannot be deleted.",
                "Instant: Clock,Meter Serial Number,Active Energy Import",
                "Clock,Meter Serial Number,Active Energy Import",
            }, window.RunJob(MeterCatalogueJobs.ObjectDeleted));
        }

        [Fact]
        public void DeleteOfAnObjectAnotherDependsOnIsRefused()
        {
            Assert.Equal(new[]
            {
                "Object Dependency  Issue: Voltage Limiter can only be added if Voltage is present in 'Instant' Tab.\nDo you want to add Voltage to the 'Instant' Tab?",
                "Instant: Clock,Meter Serial Number,Voltage,Voltage Limiter",
                "Delete: 'Voltage' cannot be deleted as there is a dependency issue with 'Voltage Limiter' located in 'Instant'.\nPlease Delete 'Voltage Limiter' to delete 'Voltage'",
                "", "",
                "Instant: Clock,Meter Serial Number",
            }, window.RunJob(MeterCatalogueJobs.DependencyKept));
        }

        [Fact]
        public void PointLoggingAndSettingsAreKeptInTheDeviceDatabase()
        {
            string[] shown = window.RunJob(StartProfileLoggingJobs.EventsAndAlarmsLogging);
            // Both readings, before and after save and reopen, show logging enabled with interval
            // 1200 and point 1 logged historically.
            Assert.All(shown, s => Assert.StartsWith("Enable 1200, 1=Historic Data Logging,", s));
        }
    }
}
