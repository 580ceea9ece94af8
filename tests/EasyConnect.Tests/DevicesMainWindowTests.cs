/*
 * Drives device configuration through the running main window. Each DevicesJobs method adds a
 * converter device with the ConfigurationController singleton, works on its events, cloud,
 * profile, meter, settings or certificate objects, reads back what was stored or shown, and
 * returns the findings as strings, most deleting the device before returning.
 * DevicesMainWindowTests passes each job to MainWindowHost.RunJob and compares the array it
 * returns with the expected values; the host comes from a MainWindowFixture that xUnit creates
 * once for the class. Dialogs a job raises are answered through DevicesTests.AnswerMessageBox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.CloudObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The devices' jobs that need a device controller, run on the main window's thread
    /// (MainWindowHost.RunJob).
    /// </summary>
    public static class DevicesJobs
    {
        /// <summary>
        /// Stores one data logging point with gpID 7 and reads it back; result[4] starts null and
        /// is filled only after deleteRows, so the array reports the stored values and the deletion
        /// separately.
        /// </summary>
        public static string[] EventsAndAlarmsDatabase()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            string devID = KeyGenerator.GetDeviceID(device.Elementkey);
            GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
            // The events page is built before the database child is read; the first result says
            // whether a page came back.
            Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
            EventAndAlarmDB db = (EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);

            EventAlarmConstants.DataLoggingStruct point = new EventAlarmConstants.DataLoggingStruct();
            point.chID = 1;
            point.channel = "IEC 101 Master";
            point.node = "Node 1";
            // The apostrophe in the tag name checks that the value is stored and read back
            // unchanged.
            point.tagname = "Breaker 'A'";
            point.gpID = 7;
            point.datalogging = 1;
            // Only the high-high analog limit is set; the low-low limit is left unset and is
            // expected to read back as EventAndAlarmDB.INVALID.
            point.anlgHHval = "90";
            db.insertAllDataPoints(new List<EventAlarmConstants.DataLoggingStruct> { point }, "DataLogConfig");
            DataRow stored = db.selectRecord(7);
            string[] result = new string[]
            {
                page == null ? "no page" : "page",
                stored == null ? "none" : Convert.ToString(stored[EventAndAlarmDB.tagName]),
                stored == null ? "none" : Convert.ToString(stored[EventAndAlarmDB.anlgHHVal]),
                stored == null ? "none" : Convert.ToString(stored[EventAndAlarmDB.anlgLLVal]),
                null
            };
            // deleteRows is static and takes the table name and device ID as well as gpID 7; the
            // next selectRecord must then return null.
            EventAndAlarmDB.deleteRows(7, "DataLogConfig", devID);
            result[4] = db.selectRecord(7) == null ? "deleted" : "kept";
            cc.DeleteElement(device.Elementkey);
            return result;
        }

        /// <summary>
        /// Saves one cloud point through a CloudConfigDBHandler and reads it with a second handler,
        /// so the result shows what reached the database and not the first handler's dictionary.
        /// </summary>
        public static string[] CloudConfiguration()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
            // The returned form is not used; the call is made, as in EventsAndAlarmsDatabase,
            // before the database child is read.
            cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
            EventAndAlarmDB db = (EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);

            CloudConfigDBHandler handler = new CloudConfigDBHandler(devCtrlr, db);
            // The collection is created before the point is added to storedCloudPointsConfig under
            // its gpID.
            handler.createCloudPointCollection();
            CloudConfigConstants.cloudPointStruct point = new CloudConfigConstants.cloudPointStruct();
            point.gpID = 5;
            point.tagname = "Feeder 'B' current";
            point.resourceType = 4;
            point.prepareForCloud = 1;
            point.enableEvent = 1;
            handler.storedCloudPointsConfig.Add(point.gpID, point);
            // The point starts with both flags at 1; after updateCloudSettings(5, false, true) the
            // test expects prepareForCloud 0 and enableEvent 1 to be stored.
            handler.updateCloudSettings(5, false, true);
            handler.saveCloudPointsToDB();

            List<CloudConfigConstants.cloudPointStruct> stored = new CloudConfigDBHandler(devCtrlr, db).loadStoredPointsFromDB();
            cc.DeleteElement(device.Elementkey);
            // Any count other than one returns just the count, so a failing assert shows how many
            // points were read.
            if (stored.Count != 1)
                return new[] { stored.Count.ToString() };
            return new[] { stored[0].gpID.ToString(), stored[0].tagname, stored[0].resourceType.ToString(), stored[0].prepareForCloud.ToString(), stored[0].enableEvent.ToString() };
        }

        /// <summary>
        /// The cloud configuration dialog with a point numbered 40000 in its grid: a click on the
        /// point's ticked cloud box, as the grid raises it. The result: the point's stored flags.
        /// </summary>
        public static string[] CloudTickOfAPointNumberedPast32767()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
            cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
            CloudConfigDBHandler handler = new CloudConfigDBHandler(devCtrlr, (EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB));
            try
            {
                using (EasyConnect.User_Interface.Configuration.DeviceMgmt.EventsAlarmsConfiguration.fclsCloudConfig form = new EasyConnect.User_Interface.Configuration.DeviceMgmt.EventsAlarmsConfiguration.fclsCloudConfig(handler))
                {
                    // gpID 40000 is above 32767, the largest Int16; the point is put in the
                    // handler's dictionary before the grid row refers to it.
                    handler.storedCloudPointsConfig[40000] = new CloudConfigConstants.cloudPointStruct { gpID = 40000, tagname = "Feeder" };
                    DataGridView grid = (DataGridView)form.Controls.Find("dgvPointList", true)[0];
                    int row = grid.Rows.Add();
                    // Cell values are set directly on a new row of dgvPointList, so the cloud box
                    // is already ticked when the click arrives.
                    grid.Rows[row].Cells["colGPId"].Value = 40000;
                    grid.Rows[row].Cells["colEnableCloud"].Value = true;
                    grid.Rows[row].Cells["colEnableEvent"].Value = false;
                    // OnCellContentClick is protected on DataGridView, so reflection invokes it to
                    // raise CellContentClick for this row's cloud column as a user click would.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["colEnableCloud"].Index, row) });
                    // Read inside the using block, before the form is disposed; the test expects
                    // prepareForCloud 1 and enableEvent 0.
                    return new[] { handler.storedCloudPointsConfig[40000].prepareForCloud.ToString(), handler.storedCloudPointsConfig[40000].enableEvent.ToString() };
                }
            }
            finally
            {
                // The device is deleted even if building the form or the click throws.
                cc.DeleteElement(device.Elementkey);
            }
        }

        /// <summary>
        /// Two one-point profile rows of a Modbus master station, numbered one after the other,
        /// the first named with two names; the rows of the events page's data logging, and the
        /// cloud points then built: gpID and tag of each from the first of these rows on.
        /// </summary>
        public static string[] CloudPointsOfRowsInSequence()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            // A Modbus RTU master channel with one station and one profile, so profile rows can be
            // created on the station.
            string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
            string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key;
            string stationKey = cc.AddConverterChilds(channelKey, ElementType.MasterStation, protocol).key;
            cc.AddConverterChilds(stationKey, ElementType.Profile, protocol);
            List<int> rowNumbers = new List<int>();
            foreach (string name in new[] { "Breaker:Isolator", "Feeder" })
            {
                EasyConnect.EasyConnectObjects.Protocols.Row row = devCtrlr.CreateNewProfileRow(stationKey, false);
                // Each row is one Single Indications point read with Read Coil Status from address
                // 10; only NAME differs, and the first name holds a colon.
                foreach (string[] kv in new[] { new[] { "OT", "Single Indications" }, new[] { "FT", "Read Coil Status" }, new[] { "Start", "10" }, new[] { "NPOINTS", "1" }, new[] { "NAME", name } })
                    ((Parameter)row.Parameters[kv[0]]).XmlInnerText = ((Parameter)row.Parameters[kv[0]]).CellValue = kv[1];
                devCtrlr.SaveProfileRow(stationKey, row, false);
                // RowNumber is read after SaveProfileRow; the test expects these numbers as the
                // gpIDs in the logging grid and in the cloud list.
                rowNumbers.Add(row.RowNumber);
            }
            GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
            Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
            ((EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms)page).displayDataLogging();
            DataGridView logging = (DataGridView)page.Controls.Find("dgvDataLogging", true)[0];
            // Only entries numbered from the first new row on are kept, so other points do not
            // enter the comparison; with rows numbered 5 and 6 the test expects
            // '5=Breaker,6=Feeder', the first name cut at its colon.
            string shownTags = string.Join(",", logging.Rows.Cast<DataGridViewRow>().Select(r => ((DataLoggngRow)r.Tag).logData.gpID + "=" + ((DataLoggngRow)r.Tag).logData.tagname).Where(t => int.Parse(t.Split('=')[0]) >= rowNumbers[0]));
            CloudConfigDBHandler handler = new CloudConfigDBHandler(devCtrlr, (EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB));
            List<string> result = new List<string> { string.Join(",", rowNumbers), shownTags };
            try
            {
                handler.createCloudPointCollection();
                // loadAllPoints builds the cloud points from the same rows; an exception is
                // recorded by its type name so the array comparison shows it.
                result.AddRange(handler.loadAllPoints().Where(p => p.gpID >= rowNumbers[0]).Select(p => p.gpID + "=" + p.tagname));
            }
            catch (Exception ex)
            {
                result.Add(ex.GetType().Name);
            }
            cc.DeleteElement(device.Elementkey);
            return result.ToArray();
        }

        /// <summary>
        /// Fills the certificate form with a three-letter country code and presses Generate; the
        /// form's check refuses it under the country label, and the form stays open.
        /// </summary>
        public static string[] CertificateFormCountryCheck()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
            DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
            // The form is built for channel '1' of 'IEC 104 Slave' with an empty grid and a new
            // Certificate for this device, and shown so its controls can be found and clicked.
            fclsGenerate form = new fclsGenerate("1", null, "IEC 104 Slave", new DataGridView(), new Certificate(devCtrlr), "SS1", devCtrlr, device);
            form.Show();
            // Pairs of control name and text; the country field gets 'IND', three letters, and the
            // other fields ordinary values.
            string[] fields = { "txtComonName", "gateway1", "cmbCountry", "IND", "txtState", "Karnataka", "txtCity", "Bangalore", "txtOrg", "Utility", "txtEmail", "ops@utility.test" };
            for (int i = 0; i < fields.Length; i += 2)
                form.Controls.Find(fields[i], true)[0].Text = fields[i + 1];
            string shown;
            // The click runs inside AnswerMessageBox so the check's message box is answered and
            // its text captured in shown; the lambda returns true only to fit the delegate.
            DevicesTests.AnswerMessageBox(() => { ((Button)form.Controls.Find("btnGenerate", true)[0]).PerformClick(); return true; }, out shown);
            // The label, the message and the DialogResult are read before Dispose; a DialogResult
            // of None means the form did not close with a result.
            string[] result = { form.Controls.Find("chkBoxDetails", true)[0].Text, shown, form.DialogResult.ToString() };
            form.Dispose();
            cc.DeleteElement(device.Elementkey);
            return result;
        }

        /// <summary>
        /// A DLMS API channel takes the meter objects of its meter type from the catalogue, a
        /// data profile added under it starts with the catalogue's clock, and a confirmed change
        /// of meter type takes the other type's objects and drops the profile.
        /// </summary>
        public static string[] MeterApiChannelAndDataProfile()
        {
            // The job body runs inside MeterCatalogueJobs.FromTheProgramStart, which returns the
            // body's array.
            return MeterCatalogueJobs.FromTheProgramStart(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC941));
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.APPSettings).Elementkey, ElementType.Channel, ProtocolList.getProtocol("DLMS_API")).key;
                DLMSApi api = (DLMSApi)cc.GetObject(channelKey);
                DataProfile profile = (DataProfile)cc.GetObject(cc.AddConverterChilds(channelKey, ElementType.DataProfile).key);
                // objects joins the keys of api.htObjects; it is read before and after the meter
                // type change.
                Func<string> objects = () => string.Join(",", api.htObjects.Keys);
                List<string> result = new List<string> { objects(), string.Join(",", profile.nodeList["Instant"].Select(o => o.displayName)) };
                List<Parameter> changed;
                string shown;
                // Setting MTRTYPE to 3 raises a question, answered Yes; afterwards the test
                // expects Clock, Meter Serial Number, Voltage L1 and Voltage L3, and a child count
                // of 0, the profile dropped.
                DevicesTests.AnswerMessageBox(() => devCtrlr.ModifyParameter(channelKey, (Parameter)api.Parameters["MTRTYPE"], "3", out changed, UpdateType.MODIFY), out shown, "Yes");
                result.Add(objects());
                result.Add(api.ChildList.Count.ToString());
                cc.DeleteElement(device.Elementkey);
                return result.ToArray();
            });
        }

        /// <summary>
        /// A DLMS API channel set to 3 phase (the question answered Yes), then the file saved and
        /// opened again: the channel's meter and wire type codes and whether the wire type can be
        /// picked.
        /// </summary>
        public static string[] ThreePhaseMeterApiChannelReopened()
        {
            return MeterCatalogueJobs.FromTheProgramStart(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                // IsConfigSaved is set to true before each NewConfiguration call, at the start and
                // at the end, so the job works on a fresh configuration and leaves one behind.
                ApplicationData.IsConfigSaved = true;
                ProtocolsRoundTripTests.NewConfiguration();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC941));
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                string channelKey = cc.AddConverterChilds(device.GetChild(ElementType.APPSettings).Elementkey, ElementType.Channel, ProtocolList.getProtocol("DLMS_API")).key;
                List<Parameter> changed;
                string shown;
                DevicesTests.AnswerMessageBox(() => devCtrlr.ModifyParameter(channelKey, (Parameter)cc.GetObject(channelKey).Parameters["MTRTYPE"], "3", out changed, UpdateType.MODIFY), out shown, "Yes");
                // A GUID-named temporary .ecc file holds the saved configuration only long enough
                // to open it again.
                string file = Path.Combine(Path.GetTempPath(), "meterapi-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ecc");
                cc.SaveConfiguration(file);
                // OpenConfiguration is private on the fclsConfigurator singleton, so reflection
                // calls it with the file path.
                typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
                File.Delete(file);
                // The first device's first APPSettings child is taken as the channel, since the
                // saved configuration held only this device and channel.
                GenericObject api = cc.GetAllDevices()[0].GetChild(ElementType.APPSettings).ChildList[0];
                Parameter wire = (Parameter)api.Parameters["WIRETYPE"];
                // Values come from the reopened objects; the test expects MTRTYPE 3, WIRETYPE 3
                // and the wire type cell enabled.
                string[] result = { ((Parameter)api.Parameters["MTRTYPE"]).XmlInnerText, wire.XmlInnerText, wire.IsCellEnabled.ToString() };
                ApplicationData.IsConfigSaved = true;
                ProtocolsRoundTripTests.NewConfiguration();
                return result;
            });
        }

        /// <summary>
        /// Changes one parameter with UpdateType.MODIFY inside AnswerMessageBox and returns the new
        /// value when the change is taken, otherwise 'refused: ' and the captured message text, so
        /// each attempt yields one comparable string.
        /// </summary>
        private static string Set(DeviceController devCtrlr, GenericObject obj, string key, string value)
        {
            List<Parameter> changed;
            string shown;
            bool taken = DevicesTests.AnswerMessageBox(() => devCtrlr.ModifyParameter(obj.Elementkey, (Parameter)obj.Parameters[key], value, out changed, UpdateType.MODIFY), out shown);
            return taken ? value : "refused: " + shown;
        }

        /// <summary>
        /// The settings objects of a cellular gateway (its own dial-up type, as its set-up page
        /// chooses it) and its SNMP settings refuse what their checks forbid and take valid values.
        /// </summary>
        public static string[] SettingsChecks()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            string devID = null, shown;
            // Adding the SYNC1811 shows the fclsSYNC1811Selector form, which AnswerMessageBox
            // deals with; devID is assigned inside the lambda, which reports whether it came back
            // non-null.
            DevicesTests.AnswerMessageBox(() => (devID = cc.AddConverter(ConverterList.SYNC1811)) != null, out shown, null, "fclsSYNC1811Selector");
            GenericObject device = cc.GetConverterObj(devID);
            DeviceController devCtrlr = cc.GetDeviceController(devID);
            // DEVTYPE 2 here, and TYPE, SCHTYPE and CONNTYPE below, set up the state the checks
            // run in; their returned strings are ignored.
            Set(devCtrlr, device, "DEVTYPE", "2");
            GenericObject tunnel = device.GetChild(ElementType.Tunnel);
            GenericObject registration = device.GetChild(ElementType.Registration);
            GenericObject cellular = device.GetChild(ElementType.CellularDialUp);
            GenericObject snmp = cc.GetObject(cc.AddConverterChilds(device.GetChild(ElementType.Settings).Elementkey, ElementType.SNMP).key);
            Set(devCtrlr, tunnel, "TYPE", "2");
            Set(devCtrlr, tunnel, "SCHTYPE", "2");
            Set(devCtrlr, cellular, "CONNTYPE", "1");
            string[] result =
            {
                Set(devCtrlr, tunnel, "ACTIVETIME", "60"),
                Set(devCtrlr, tunnel, "ACTIVETIME", "30"),
                Set(devCtrlr, registration, "HOSTNAMEHTTP", new string('h', 33)),
                Set(devCtrlr, cellular, "NTPSERVER", "192.0.2.300"),
                Set(devCtrlr, cellular, "NTPSERVER", "192.0.2.30"),
                Set(devCtrlr, snmp, "syscontact", "operator"),
            };
            cc.DeleteElement(device.Elementkey);
            return result;
        }

        /// <summary>
        /// The NTP server of a new cellular gateway, typed at the connection type it starts with,
        /// and then a host name typed after one was read from a file.
        /// </summary>
        public static string[] CellularNtpServerChecks()
        {
            ConfigurationController cc = ConfigurationController.Instance();
            string devID = null, shown;
            DevicesTests.AnswerMessageBox(() => (devID = cc.AddConverter(ConverterList.SYNC1811)) != null, out shown, null, "fclsSYNC1811Selector");
            GenericObject device = cc.GetConverterObj(devID);
            DeviceController devCtrlr = cc.GetDeviceController(devID);
            Set(devCtrlr, device, "DEVTYPE", "2");
            GenericObject cellular = device.GetChild(ElementType.CellularDialUp);
            // CONNTYPE is left at its starting value, and this address is expected to be refused
            // under it.
            string typed = Set(devCtrlr, cellular, "NTPSERVER", "192.0.2.300");
            List<Parameter> changed;
            // UpdateType.LOAD sets a host name as loading a file does, outside the message box
            // wrapper; the host name typed next is expected to be taken.
            devCtrlr.ModifyParameter(cellular.Elementkey, (Parameter)cellular.Parameters["NTPSERVER"], "time.windows.com", out changed, UpdateType.LOAD);
            string[] result = { typed, Set(devCtrlr, cellular, "NTPSERVER", "pool.ntp.org") };
            cc.DeleteElement(device.Elementkey);
            return result;
        }
    }

    public class DevicesMainWindowTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// One host shared by every test in the class, taken from the fixture.
        /// </summary>
        private readonly MainWindowHost window;

        public DevicesMainWindowTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void DataLoggingPointIsStoredInTheDeviceDatabaseAndDeleted()
        {
            // The unset low-low limit reads back as EventAndAlarmDB.INVALID, and the last entry
            // shows the row gone after deletion.
            Assert.Equal(new[] { "page", "Breaker 'A'", "90", EventAndAlarmDB.INVALID, "deleted" }, window.RunJob(DevicesJobs.EventsAndAlarmsDatabase));
        }

        [Fact]
        public void CloudSettingsOfAPointAreSavedAndReadBack()
        {
            Assert.Equal(new[] { "5", "Feeder 'B' current", "4", "0", "1" }, window.RunJob(DevicesJobs.CloudConfiguration));
        }

        [Fact]
        public void CloudTickOfAPointNumberedPast32767IsStored()
        {
            Assert.Equal(new[] { "1", "0" }, window.RunJob(DevicesJobs.CloudTickOfAPointNumberedPast32767));
        }

        [Fact]
        public void CloudPointsOfRowsNumberedInSequenceKeepTheirOwnIds()
        {
            string[] shown = window.RunJob(DevicesJobs.CloudPointsOfRowsInSequence);
            string[] rows = shown[0].Split(',');
            // shown[0] holds the two row numbers joined by a comma; each expected entry pairs a
            // row number with its name, the first cut at its colon, in the grid and in both cloud
            // points.
            Assert.Equal(new[] { shown[0], rows[0] + "=Breaker," + rows[1] + "=Feeder", rows[0] + "=Breaker", rows[1] + "=Feeder" }, shown);
        }

        [Fact]
        public void MeterApiChannelTakesTheCatalogueObjectsOfItsMeterType()
        {
            Assert.Equal(new[]
            {
                "Clock,Meter Serial Number,Voltage,Current,Active Power,Active Energy Import,Billing Date,Voltage Limiter,Disconnect Control",
                "Clock,Meter Serial Number", "Clock,Meter Serial Number,Voltage L1,Voltage L3", "0",
            }, window.RunJob(DevicesJobs.MeterApiChannelAndDataProfile));
        }

        [Fact]
        public void ThreePhaseMeterApiChannelOpensAgainWithItsWireTypeCodeAndPickable()
        {
            Assert.Equal(new[] { "3", "3", "True" }, window.RunJob(DevicesJobs.ThreePhaseMeterApiChannelReopened));
        }

        [Fact]
        public void SettingsObjectsRefuseWhatTheirChecksForbid()
        {
            string[] shown = window.RunJob(DevicesJobs.SettingsChecks);
            Assert.Equal("30", shown[1]);
            Assert.Equal("192.0.2.30", shown[4]);
            Assert.All(new[] { shown[0], shown[2], shown[3], shown[5] }, s => Assert.StartsWith("refused: ", s));
        }

        [Fact]
        public void CellularNtpServerIsCheckedAgainstTheConnectionTypeItStartsWith()
        {
            string[] shown = window.RunJob(DevicesJobs.CellularNtpServerChecks);
            Assert.StartsWith("refused: ", shown[0]);
            Assert.Equal("pool.ntp.org", shown[1]);
        }

        [Fact]
        public void CertificateFormRefusesACountryCodeOfThreeLetters()
        {
            string[] shown = window.RunJob(DevicesJobs.CertificateFormCountryCheck);
            // The label is expected to name the channel and node the form was built for.
            Assert.Equal("IEC 104 Slave Channel 1.Node 0", shown[0]);
            Assert.StartsWith("Country Code: ", shown[1]);
            Assert.Equal("None", shown[2]);
        }
    }
}
