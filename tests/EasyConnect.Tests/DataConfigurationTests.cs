/*
 * Integration tests that drive the program's main configuration window on its own STA thread and
 * check that configurations survive each way of being stored and read back. DataMainWindow is one
 * xUnit collection fixture shared by all tests in the "Data" collection. Its constructor copies
 * support files into the program's folder and empties the protocol catalogue. It then starts a
 * thread that fills the device dictionaries, signs in and creates the configurator, and it waits
 * until that thread's message loop first goes idle. Each test hands its work to Run, which
 * marshals it onto the window thread and rethrows any failure there. Tests mostly compare a
 * one-line Describe summary taken before and after a round trip.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.DBConversions;
using EasyConnect.DBManagement.DBMgmt;
using EasyConnect.DBManagement.ExcelManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.FileVersioning;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.DBMgmt;
using Xunit;

// The program's catalogues (ProtocolList and the device dictionaries) are static and filled once
// a process, as the start does; test classes that fill them side by side collide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyConnect.Tests
{
    /// <summary>
    /// Binds every class marked [Collection("Data")] to a single DataMainWindow, created before the
    /// collection's first test and disposed after its last.
    /// </summary>
    [CollectionDefinition("Data", DisableParallelization = true)]
    public class DataCollection : ICollectionFixture<DataMainWindow> { }

    /// <summary>
    /// The program's start as Program.Main makes it (user database, signed-in Admin), with the main
    /// window running on its own STA thread; Run hands work to that window's thread.
    /// </summary>
    public class DataMainWindow : IDisposable
    {
        /// <summary>
        /// The STA thread that owns the main window and its message loop; Dispose joins it once
        /// Application.Exit has been posted.
        /// </summary>
        private readonly Thread thread;
        /// <summary>
        /// Set once, either when the message loop first goes idle or when start-up throws, so the
        /// constructor's wait ends on success and on failure alike.
        /// </summary>
        private readonly ManualResetEvent ready = new ManualResetEvent(false);
        /// <summary>
        /// Written on the window thread before ready.Set and read only after WaitOne returns, so
        /// the event orders the write before the read.
        /// </summary>
        private Exception startError;

        public DataMainWindow()
        {
            // Loading a configuration copies the openssl start files from the program's folder.
            string openssl = Path.Combine(Application.StartupPath, "openssl");
            // CreateDirectory does nothing if the folder exists, and each openssl file is
            // overwritten, so these files are refreshed every run, while MiCOM.csv and the edition
            // files below are copied only when absent.
            Directory.CreateDirectory(openssl);
            foreach (string file in Directory.GetFiles(Path.Combine(SourceDir(), "src", "DBManagement", "SettingsDBMgmt", "openssl")))
                File.Copy(file, Path.Combine(openssl, Path.GetFileName(file)), true);
            // DeviceController reads MiCOM.csv from the program's folder.
            string micom = Path.Combine(Application.StartupPath, "MiCOM.csv");
            // An existing MiCOM.csv in the program's folder is kept as it is.
            if (!File.Exists(micom))
                File.Copy(Path.Combine(SourceDir(), "src", "Configuration", "DeviceMgmt", "MiCOM.csv"), micom);
            // The IEC 61850 SCL import reads the logical-node classes from the program's folder.
            foreach (string edition in new[] { "61850Details Edition 1.xml", "61850Details Edition 2.xml" })
                if (!File.Exists(Path.Combine(Application.StartupPath, edition)))
                    File.Copy(Path.Combine(SourceDir(), "src", "EasyConnectObjects", "Protocols", "Peer", edition), Path.Combine(Application.StartupPath, edition));

            // The main window fills the protocol list itself, once a process; other tests may
            // have filled it first.
            ProtocolList.protocolList.Clear();
            ProtocolList.protocolName.Clear();
            ProtocolList.protocolType.Clear();
            ProtocolList.displayType.Clear();
            // Everything in this lambda runs on the new thread, so the window and every object it
            // creates belong to that thread, and later work must reach them through Run.
            thread = new Thread(() =>
            {
                try
                {
                    // The dictionaries are static and live for the whole process; checking
                    // seriesDict skips refilling them when an earlier fixture in the same process
                    // already did.
                    if (ApplicationData.seriesDict.Count == 0)
                    {
                        ApplicationData.fillDeviceDictionaries();
                        ApplicationData.fillSyncOtherList();
                    }
                    // A fresh user-management controller is signed in, so entries the program logs
                    // carry that user; the audit-log test expects its name in the newest row.
                    ApplicationData.usrMgmtController = new UserManagementContoller();
                    ApplicationData.usrMgmtController.userLogIn("Admin", "Admin");
                    // Idle is hooked before ConfigurationController.Instance() is called, so
                    // readiness is signalled only after a message loop on this thread starts
                    // pumping and goes idle.
                    Application.Idle += OnFirstIdle;
                    ConfigurationController.Instance();
                }
                catch (Exception ex)
                {
                    // Start-up failure also sets ready, so the constructor fails straight away at
                    // Assert.Null with the exception instead of waiting out the 60 seconds.
                    startError = ex;
                    ready.Set();
                }
            });
            // Windows Forms controls and their dialogs need a single-threaded apartment, and it
            // must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread, a window that never exits cannot keep the test process
            // alive.
            thread.IsBackground = true;
            thread.Start();
            // Start-up, including filling the dictionaries and creating the window, has up to 60
            // seconds before the fixture fails.
            Assert.True(ready.WaitOne(60000), "the main window did not start");
            Assert.Null(startError);
        }

        private void OnFirstIdle(object sender, EventArgs e)
        {
            // Unhooked first, so later idle events never reach this handler again.
            Application.Idle -= OnFirstIdle;
            ready.Set();
        }

        /// <summary>
        /// Walks up from the test output folder until it finds the folder holding
        /// EasyConnect.csproj; if no ancestor has one, GetDirectoryName reaches null and
        /// Path.Combine throws instead of looping forever.
        /// </summary>
        private static string SourceDir()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "EasyConnect.csproj")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>
        /// Returns the controller singleton on every call, so it always reflects whatever
        /// configuration the window currently holds.
        /// </summary>
        public ConfigurationController Controller { get { return ConfigurationController.Instance(); } }

        /// <summary>
        /// Posts work to the configurator window's thread with BeginInvoke and blocks for up to 60
        /// seconds; EndInvoke rethrows any exception the work raised, so a failed assertion inside
        /// work fails the calling test.
        /// </summary>
        public T Run<T>(Func<T> work)
        {
            IAsyncResult result = fclsConfigurator.Instance().BeginInvoke(work);
            // On timeout the usual cause is a modal form blocking the loop, so the open forms are
            // listed in the failure message; Assert.True(false) throws, so EndInvoke is not
            // reached.
            if (!result.AsyncWaitHandle.WaitOne(60000))
            {
                List<string> open = new List<string>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form.GetType().Name + " '" + form.Text + "'");
                Assert.True(false, "the main window did not finish the work; open: " + string.Join(", ", open));
            }
            return (T)fclsConfigurator.Instance().EndInvoke(result);
        }

        /// <summary>
        /// A new configuration, as File - New makes it, with one SYNC211 holding a Modbus RTU
        /// master channel and station; returns the station's key.
        /// </summary>
        public string NewDeviceWithStation()
        {
            // Must run on the window thread (through Run), because it changes the window's
            // configuration.
            ConfigurationController cc = Controller;
            NewConfiguration();
            cc.AddConverter(ConverterList.SYNC211);
            // Index 0 is the SYNC211 just added, because NewConfiguration left the configuration
            // empty.
            GenericObject converter = cc.GetAllDevices()[0];
            string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
            // The channel goes under the device's ProtocolConfiguration node, and the station
            // under that channel, both using the same protocol name.
            TreeItem channel = cc.AddConverterChilds(converter.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
            return cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol).key;
        }

        /// <summary>An empty configuration, as File - New makes it.</summary>
        public void NewConfiguration()
        {
            // newConfiguration is private to the window, so it is reached by reflection; if it is
            // renamed, GetMethod returns null and Invoke throws a NullReferenceException.
            typeof(fclsConfigurator).GetMethod("newConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), null);
        }

        /// <summary>Saves the configuration into the file and opens it again, as File - Save and File - Open do.</summary>
        public void SaveAndOpen(string file)
        {
            // The save comes first, so the private OpenConfiguration then rebuilds everything from
            // the file, and whatever the controller holds afterwards is what the file kept.
            Controller.SaveConfiguration(file);
            typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
        }

        /// <summary>
        /// Exit is posted through Run so it runs on the window thread, with the configuration
        /// marked saved first; all exceptions are swallowed so a window that is already gone or
        /// slow to close does not fail the collection.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Run(() => { ApplicationData.IsConfigSaved = true; Application.Exit(); return 0; });
                // Waits at most 10 seconds; a thread still running is left, since it is a
                // background thread.
                thread.Join(10000);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Configurations saved and loaded through the main window's controllers: project files,
    /// device databases, Excel, logs and revisions.
    /// </summary>
    [Collection("Data")]
    public class DataConfigurationTests
    {
        /// <summary>
        /// The shared fixture; xUnit creates a new instance of this class for each test but passes
        /// the same DataMainWindow every time.
        /// </summary>
        private readonly DataMainWindow app;
        /// <summary>
        /// A fresh temp folder per test instance, named by a GUID, so files written by different
        /// tests never collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataConfig" + Guid.NewGuid().ToString("N"));

        public DataConfigurationTests(DataMainWindow app)
        {
            this.app = app;
            Directory.CreateDirectory(dir);
        }

        private static string Value(GenericObject obj, string key)
        {
            // Reads XmlInnerText, the value that is stored, not CellValue, the value the grid
            // shows.
            return ((Parameter)obj.Parameters[key]).XmlInnerText;
        }

        /// <summary>
        /// Devices, their protocol channels and the first LAN address, as one line (the logic and
        /// diagnostics channels under Globals are left out: the device database keeps none).
        /// </summary>
        private static string Describe(ConfigurationController cc)
        {
            List<string> parts = new List<string>();
            foreach (GenericObject device in cc.GetAllDevices())
            {
                parts.Add(device.Name);
                foreach (GenericObject channel in device.GetChild(ElementType.ProtocolConfiguration).ChildList)
                    if (channel.ElementType == ElementType.Channel)
                        parts.Add(channel.ProtocolType + "/" + channel.ChildList.Count);
                // ChildList[0] of the LAN settings is the first LAN address entry.
                parts.Add(Value(((Converter)device).GetLanSettingsObj().ChildList[0], "Ip"));
            }
            return string.Join(" ", parts);
        }

        [Fact]
        public void SavedProjectOpensWithItsDevicesChannelsAndSettings()
        {
            string file = Path.Combine(dir, "Plant.ecc");
            // Both snapshots are taken on the window thread, but the asserts run back on the test
            // thread.
            string[] states = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                app.NewDeviceWithStation();
                Converter converter = (Converter)cc.GetAllDevices()[0];
                Parameter ip = (Parameter)converter.GetLanSettingsObj().ChildList[0].Parameters["Ip"];
                // Both values are set, because the grid shows CellValue while Describe and saving
                // read XmlInnerText.
                ip.XmlInnerText = ip.CellValue = "127.0.0.7";
                // Writes the device's LAN settings file so the new address is part of what
                // SaveConfiguration stores.
                cc.GetDeviceController(KeyGenerator.GetDeviceID(converter.Elementkey)).SaveLanSettingsFile();
                string saved = Describe(cc);
                app.SaveAndOpen(file);
                return new[] { saved, Describe(cc) };
            });
            Assert.Contains("Modbus_RTU_Master/1 127.0.0.7", states[0]);
            Assert.Equal(states[0], states[1]);
        }

        [Fact]
        public void DeviceExportedToADatabaseImportsBackAsTheSameDevice()
        {
            string db = Path.Combine(dir, "Device.db");
            string xml = Path.Combine(dir, "Config.xml");
            string[] states = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                app.NewDeviceWithStation();
                GenericObject converter = cc.GetAllDevices()[0];
                string exported = Describe(cc);
                // Writes the device into the database file, which is then turned into a
                // configuration XML with dir as the converter's working folder.
                cc.ExportDB(converter.Elementkey, db);

                new DBToXmlConverter().initializeBasics(db, xml, dir + Path.DirectorySeparatorChar);
                XmlDocument doc = new XmlDocument();
                doc.Load(xml);
                cc.DeleteElement(converter.Elementkey);
                // converter keeps its Parent after the delete, so the import goes under the same
                // node the device came from.
                cc.ImportDeviceConfigFile(converter.Parent.Elementkey, doc, false, null);
                return new[] { exported, Describe(cc) };
            });
            Assert.Contains("Modbus_RTU_Master/1", states[0]);
            Assert.Equal(states[0], states[1]);
        }

        /// <summary>
        /// The Globals master station of a new SYNC211, with one profile row added as the add-row
        /// dialog does: the first name of the row's category picked, then the row saved.
        /// </summary>
        private static Station GlobalsMasterWithARow(ConfigurationController cc)
        {
            // AddConverter returns the new device's key, which GetConverterObj turns back into the
            // device object.
            GenericObject converter = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
            DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(converter.Elementkey));
            Station station = GlobalsMaster(converter);
            Row row = dc.CreateNewProfileRow(station.Elementkey, false);
            Parameter name = (Parameter)row.Parameters[ParameterNames.GNAME];
            List<Parameter> changed;
            // The first entry of the name list is picked through ModifyParameter with MODIFY, the
            // way the dialog does, so parameters tied to the name are updated and reported in
            // changed.
            row.ModifyParameter(name, ((ComboBoxRange)name.DisplayList[0]).xmlText, out changed, UpdateType.MODIFY);
            dc.SaveProfileRow(station.Elementkey, row, false);
            return station;
        }

        private static Station GlobalsMaster(GenericObject converter)
        {
            // Takes the first station under the Globals child whose protocol is GlobalMaster; if
            // no such child exists, Find returns null and the call throws.
            return (Station)converter.GetChild(ElementType.ProtocolConfiguration).GetChild(ElementType.Globals).ChildList
                .Find(c => c.ProtocolType == ProtocolList.getProtocol("GlobalMaster")).ChildList[0];
        }

        /// <summary>
        /// A device file of an older version (no COMPATNUM) whose Globals master station has a
        /// profile row, imported: the row comes in with the station.
        /// </summary>
        [Fact]
        public void OlderDeviceFileWithAGlobalsMasterRowImports()
        {
            string[] rows = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                app.NewConfiguration();
                Station station = GlobalsMasterWithARow(cc);
                GenericObject converter = station.GetParent(ElementType.Converter);
                // The device's XML is cloned, so removing COMPATNUM changes only the imported copy
                // and not the live device document.
                XmlDocument doc = (XmlDocument)cc.GetDeviceController(KeyGenerator.GetDeviceID(converter.Elementkey)).getDeviceXMLCtrlr().getXMLDoc().Clone();
                XmlNode compat = doc.SelectSingleNode("//GENERAL/" + Converter.CONVERTER_COMPATNUM);
                // Without COMPATNUM the document reads as a file of an older version.
                compat.ParentNode.RemoveChild(compat);
                // Counted while the station is still part of the configuration; the expected
                // counts are 1 before the import and 1 after it.
                string before = station.ChildList.OfType<Row>().Count().ToString();
                cc.DeleteElement(converter.Elementkey);
                cc.ImportDeviceConfigFile(converter.Parent.Elementkey, doc, false, null);
                return new[] { before, GlobalsMaster(cc.GetAllDevices()[0]).ChildList.OfType<Row>().Count().ToString() };
            });
            Assert.Equal(new[] { "1", "1" }, rows);
        }

        /// <summary>
        /// The profile of a Globals master station exported to a file and imported into the
        /// Globals master station of another device.
        /// </summary>
        [Fact]
        public void GlobalsMasterProfileExportedImportsIntoAnotherDevice()
        {
            string file = Path.Combine(dir, "Globals profile.xml");
            string rows = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                app.NewConfiguration();
                Station station = GlobalsMasterWithARow(cc);
                cc.ExportProfile(station.GetChild(ElementType.Profile).Elementkey, file);
                // The second SYNC211 goes into the same configuration, so the profile moves
                // between two devices of one project.
                Station other = GlobalsMaster(cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211)));
                cc.ImportProfile(other.Elementkey, file);
                return other.ChildList.OfType<Row>().Count().ToString();
            });
            Assert.Equal("1", rows);
        }

        [Fact]
        public void MappedPointExportedToADatabaseKeepsItsDescription()
        {
            string db = Path.Combine(dir, "Mapped.db");
            string description = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                app.NewConfiguration();
                cc.AddConverter(ConverterList.SYNC211);
                GenericObject converter = cc.GetAllDevices()[0];
                string protocols = converter.GetChild(ElementType.ProtocolConfiguration).Elementkey;
                // An IEC 104 master and slave pair gives Auto Map a source station and a target
                // station.
                string master = ProtocolList.getProtocol("IEC_104_Master"), slave = ProtocolList.getProtocol("IEC_104_Slave");
                Station masterStation = (Station)cc.GetObject(cc.AddConverterChilds(cc.AddConverterChilds(protocols, ElementType.Channel, master).key, ElementType.MasterStation, master).key);
                Station slaveStation = (Station)cc.GetObject(cc.AddConverterChilds(cc.AddConverterChilds(protocols, ElementType.Channel, slave).key, ElementType.SlaveStation, slave).key);
                cc.AddConverterChilds(masterStation.Elementkey, ElementType.Profile, master);
                // As the profile page's Auto Map does.
                var ctrl = cc.getProtocolConfigurationCntrlr(masterStation.Elementkey);
                var map = new EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsAutoMap(ctrl, masterStation, slaveStation);
                // The OK handler is private and is called by reflection with no sender; it maps
                // the master's points onto the slave as MappedRow children.
                map.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(map, new object[] { null, EventArgs.Empty });
                // The description typed into the first mapped point, as its grid stores it.
                GenericObject mapped = slaveStation.GetChild(ElementType.MappedRow);
                Parameter desc = (Parameter)mapped.Parameters["DESC"];
                desc.XmlInnerText = desc.CellValue = "Feeder 3 breaker";
                // UpdateXMLValue writes the changed description into the device's XML, which
                // ExportDB reads from.
                cc.GetDeviceController(KeyGenerator.GetDeviceID(mapped.Elementkey)).UpdateXMLValue(mapped, desc);
                cc.ExportDB(converter.Elementkey, db);
                using (System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection("Data Source=" + db + ";Version=3;"))
                {
                    con.Open();
                    // ExecuteScalar returns the description of the first row by rowid;
                    // Convert.ToString turns a null or DBNull into an empty string, so a lost
                    // description fails as "" rather than throwing.
                    return Convert.ToString(new System.Data.SQLite.SQLiteCommand("select description from mapTable order by rowid", con).ExecuteScalar());
                }
            });
            Assert.Equal("Feeder 3 breaker", description);
        }

        [Fact]
        public void ProfileRowsExportToAWorkbookThatImportReadsBackOnlyIntoItsProtocol()
        {
            object[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                string stationKey = app.NewDeviceWithStation();
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(stationKey));
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                string profileKey = cc.AddConverterChilds(stationKey, ElementType.Profile, protocol).key;
                Row row = dc.CreateNewProfileRow(stationKey, false);
                // One Modbus row: object type, function, start address 10 and 4 points; the
                // assertions below check only the first three values.
                foreach (string[] kv in new[] { new[] { "OT", "Single Indications" }, new[] { "FT", "Read Coil Status" }, new[] { "Start", "10" }, new[] { "NPOINTS", "4" } })
                    ((Parameter)row.Parameters[kv[0]]).XmlInnerText = ((Parameter)row.Parameters[kv[0]]).CellValue = kv[1];
                dc.SaveProfileRow(stationKey, row, false);
                string iec101 = ProtocolList.getProtocol("IEC_101_Master");
                // The station's parent is its channel and the channel's parent is the
                // ProtocolConfiguration node, so the IEC 101 channel sits beside the Modbus one on
                // the same device.
                string channelKey = cc.AddConverterChilds(cc.GetObject(stationKey).Parent.Parent.Elementkey, ElementType.Channel, iec101).key;
                string iecStationKey = cc.AddConverterChilds(channelKey, ElementType.MasterStation, iec101).key;
                string iecProfileKey = cc.AddConverterChilds(iecStationKey, ElementType.Profile, iec101).key;

                // ExportToExcel writes a Book*.xlsx into the temp folder; taking files written
                // since one second earlier finds it, and if several match, the last one enumerated
                // is used.
                DateTime before = DateTime.Now.AddSeconds(-1);
                cc.ExportToExcel(profileKey);
                string workbook = null;
                foreach (string file in Directory.GetFiles(Path.GetTempPath(), "Book*.xlsx"))
                    if (File.GetLastWriteTime(file) >= before)
                        workbook = file;
                Assert.NotNull(workbook);
                List<Dictionary<string, string>> read = new DeviceExcelController(dc).ImportExcel(cc.GetObject(profileKey), workbook);
                // Record.Exception captures the refusal instead of letting it escape, so the
                // workbook is still deleted and both results reach the test thread.
                Exception refused = Record.Exception(() => cc.ImportExcel(iecProfileKey, workbook));
                File.Delete(workbook);
                return new object[] { read, refused };
            });
            // Exactly one row must come back, the one saved above.
            Dictionary<string, string> first = Assert.Single((List<Dictionary<string, string>>)result[0]);
            Assert.Contains("Single Indications", first.Values);
            Assert.Contains("Read Coil Status", first.Values);
            Assert.Contains("10", first.Values);
            Assert.StartsWith(Resource.youcanimportonlythedataof, ((Exception)result[1]).Message);
        }

        [Fact]
        public void SavingAFileWritesTheAuditLogUnderTheSignedInUser()
        {
            string file = Path.Combine(dir, "Bob's plant.ecc");
            DataTable log = app.Run(() =>
            {
                // FILE_EVENT entries record a file action; the action column combines description,
                // file name and path.
                FileLogStruct entry = new FileLogStruct();
                entry.path = file;
                entry.filename = Path.GetFileName(file);
                entry.description = Resource.successfullysavedfile;
                entry.type = FileLogData.FILE_EVENT;
                app.Controller.writeToLogFile(entry);
                // Read back as the audit trail form (Tools - Audit Trail) shows it, newest first.
                using (fclsViewLog view = new fclsViewLog())
                    return (DataTable)view.Controls.OfType<DataGridView>().Single().DataSource;
            });
            Assert.Equal("Admin", log.Rows[0][UserMgmtConstants.USERNAME_COL]);
            // With description D, the expected action is "D-" + file name + " at path " + full
            // path, the text writeToLogFile is expected to build.
            Assert.Equal(Resource.successfullysavedfile + "-Bob's plant.ecc at path " + file, log.Rows[0][UserMgmtConstants.ACTION_COL]);
        }

        [Fact]
        public void TaggedRevisionIsListedAndLoadsBack()
        {
            string[] states = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                // The revision belongs to the device, whose ID is taken from the station key.
                string stationKey = app.NewDeviceWithStation();
                string devID = KeyGenerator.GetDeviceID(stationKey);
                string tagged = Describe(cc);
                // As the tag menu does: the configuration is saved first.
                cc.SaveConfiguration(Path.Combine(dir, "Tagged.ecc"));
                // Tags the device's saved state as revision "first".
                RevisionController.tagDevice(devID, "first");
                // A second master station on the same channel changes the summary from
                // "Modbus_RTU_Master/1" to "Modbus_RTU_Master/2".
                cc.AddConverterChilds(cc.GetObject(stationKey).Parent.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("Modbus_RTU_Master"));
                string changed = Describe(cc);

                Revision revisions = RevisionController.listAllRevisons(devID);
                // Loading the tag must bring the summary back to the one-station state, so
                // states[3] equals states[1].
                RevisionController.loadRevision(fclsConfigurator.Instance(), devID, "first");
                return new[] { string.Join(",", revisions.RevisionsCollection.Keys), tagged, changed, Describe(cc) };
            });
            Assert.Equal("first", states[0]);
            Assert.NotEqual(states[1], states[2]);
            Assert.Equal(states[1], states[3]);
        }

        /// <summary>
        /// A saved SYNC941 keeps no protocol configuration folder, so its revision cannot be
        /// zipped: the revision dialog's Save tells so and stays open, and no revision is listed.
        /// </summary>
        [Fact]
        public void RevisionThatCannotBeStoredIsReportedAndNotTakenAsSaved()
        {
            string[] states = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                app.NewConfiguration();
                // A SYNC941 with nothing added is enough, since the revision zip needs a protocol
                // configuration folder that this device does not keep.
                cc.AddConverter(ConverterList.SYNC941);
                string devID = KeyGenerator.GetDeviceID(cc.GetAllDevices()[0].Elementkey);
                cc.SaveConfiguration(Path.Combine(dir, "Meter.ecc"));
                using (fclsRevisionConfig form = new fclsRevisionConfig(devID))
                {
                    form.Controls.OfType<TextBox>().Single().Text = "first";
                    // CloseMessageBoxes runs the private Save handler, closes any message box it
                    // opens and returns the texts it collected.
                    List<string> shown = FormsJobTests.CloseMessageBoxes(() => typeof(fclsRevisionConfig).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty }));
                    Revision revisions = RevisionController.listAllRevisons(devID);
                    // listAllRevisons may return null when none exist, which is turned into "" so
                    // both cases read as no revision.
                    return new[] { string.Join(",", shown), form.DialogResult.ToString(), revisions == null ? "" : string.Join(",", revisions.RevisionsCollection.Keys) };
                }
            });
            Assert.Equal(new[] { "Save Revision", "None", "" }, states);
        }

        [Fact]
        public void ProjectSavedIntoTheMySqlDatabaseLoadsBackFromIt()
        {
            // The MariaDB server that .ci/run starts, with the database and user it makes.
            Properties.Settings settings = Properties.Settings.Default;
            // Properties.Settings.Default is shared by the whole process, so the finally block
            // resets these values even when the test fails.
            settings.DBValues.Clear();
            settings.DBValues.AddRange(new[] { "127.0.0.1", "easyconnect", "easyconnect", "easyconnect" });
            settings.IsConndFrmSync5k = true;
            // Together with IsConndFrmSync5k, databaseType 2 makes saving and loading go through
            // the database server.
            ApplicationData.databaseType = 2;
            string file = Path.Combine(dir, "Shared.ecc");
            try
            {
                string loaded = app.Run(() =>
                {
                    app.NewDeviceWithStation();
                    app.Controller.SaveConfiguration(file);
                    // Cleared first, so the returned path can only come from LoadfilefromDB.
                    ApplicationData.DBloadedFilePath = null;
                    DBMgmtController.LoadfilefromDB();
                    return ApplicationData.DBloadedFilePath;
                });
                // The file loaded from the database must match the saved file byte for byte.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(loaded));
            }
            finally
            {
                settings.IsConndFrmSync5k = false;
                settings.DBValues.Clear();
                ApplicationData.databaseType = 0;
            }
        }

        [Fact]
        public void DeviceLicencePackageGoesToTheDeviceDatabaseAndBackAndStaysRefused()
        {
            // Builds a licence package the program will not verify, to check that storing it works
            // while using it is refused.
            string package = DataUsersTests.UnissuedLicencePackage(Path.Combine(dir, "device.zip"));
            object[] result = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                string devID = KeyGenerator.GetDeviceID(app.NewDeviceWithStation());
                Converter converter = cc.GetDeviceController(devID).ConverterObj;
                // The serial is made from the device's model variant, so the package is stored
                // under this device type.
                string serial = "SN-" + modelVariantMap.getModelVariant(converter.converterType) + "-0001";
                devLicenseController licences = new devLicenseController(devID);
                licences.insertDeviceLicense(package, (int)LicenseType.DEVICE, serial, devID);
                // Reads the stored package back as a file; its bytes must equal those of the
                // original package.
                string back = licences.getDeviceLicnse(serial, "LICENSE_PASSWORD", (int)LicenseType.DEVICE);
                // Assert.Throws<Exception> needs exactly the Exception type, not a subclass; if it
                // fails inside the work, EndInvoke rethrows that failure.
                return new object[] { File.ReadAllBytes(back), Assert.Throws<Exception>(() => licences.getDeviceLicenseParams(back)).Message, converter.devLicenseDetails };
            });
            Assert.Equal(File.ReadAllBytes(package), (byte[])result[0]);
            Assert.Equal("The device licence could not be verified.", result[1]);
            // The refused licence leaves the converter's licence details empty.
            Assert.Empty((Dictionary<string, string>)result[2]);
        }
    }
}
