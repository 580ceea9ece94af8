using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.CloudObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The devices' jobs that need a device controller, run in the main window as the program
    /// starts it, in an application domain of its own.
    /// </summary>
    public class DevicesWindowHost : MainWindowHost
    {
        private static T Run<T>(Func<T> step)
        {
            return (T)fclsConfigurator.Instance().Invoke(step);
        }

        public string[] EventsAndAlarmsDatabase()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                string devID = KeyGenerator.GetDeviceID(device.Elementkey);
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                EventAndAlarmDB db = (EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);

                EventAlarmConstants.DataLoggingStruct point = new EventAlarmConstants.DataLoggingStruct();
                point.chID = 1;
                point.channel = "IEC 101 Master";
                point.node = "Node 1";
                point.tagname = "Breaker 'A'";
                point.gpID = 7;
                point.datalogging = 1;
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
                EventAndAlarmDB.deleteRows(7, "DataLogConfig", devID);
                result[4] = db.selectRecord(7) == null ? "deleted" : "kept";
                cc.DeleteElement(device.Elementkey);
                return result;
            });
        }

        public string[] CloudConfiguration()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                EventAndAlarmDB db = (EventAndAlarmDB)events.GetChild(ElementType.EventsAndAlarmDB);

                CloudConfigDBHandler handler = new CloudConfigDBHandler(devCtrlr, db);
                handler.createCloudPointCollection();
                CloudConfigConstants.cloudPointStruct point = new CloudConfigConstants.cloudPointStruct();
                point.gpID = 5;
                point.tagname = "Feeder 'B' current";
                point.resourceType = 4;
                point.prepareForCloud = 1;
                point.enableEvent = 1;
                handler.storedCloudPointsConfig.Add(point.gpID, point);
                handler.updateCloudSettings(5, false, true);
                handler.saveCloudPointsToDB();

                List<CloudConfigConstants.cloudPointStruct> stored = new CloudConfigDBHandler(devCtrlr, db).loadStoredPointsFromDB();
                cc.DeleteElement(device.Elementkey);
                if (stored.Count != 1)
                    return new[] { stored.Count.ToString() };
                return new[] { stored[0].gpID.ToString(), stored[0].tagname, stored[0].resourceType.ToString(), stored[0].prepareForCloud.ToString(), stored[0].enableEvent.ToString() };
            });
        }

        /// <summary>
        /// Fills the certificate form with a three-letter country code and presses Generate; the
        /// form's check refuses it under the country label, and the form stays open.
        /// </summary>
        public string[] CertificateFormCountryCheck()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                fclsGenerate form = new fclsGenerate("1", null, "IEC 104 Slave", new DataGridView(), new Certificate(devCtrlr), "SS1", devCtrlr, device);
                form.Show();
                string[] fields = { "txtComonName", "gateway1", "cmbCountry", "IND", "txtState", "Karnataka", "txtCity", "Bangalore", "txtOrg", "Utility", "txtEmail", "ops@utility.test" };
                for (int i = 0; i < fields.Length; i += 2)
                    form.Controls.Find(fields[i], true)[0].Text = fields[i + 1];
                string caption = null;
                Timer timer = new Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                        if (open.GetType().Name == "MessageBoxForm")
                        {
                            caption = open.Text;
                            open.Close();
                            return;
                        }
                };
                timer.Start();
                ((Button)form.Controls.Find("btnGenerate", true)[0]).PerformClick();
                timer.Stop();
                string[] result = { form.Controls.Find("chkBoxDetails", true)[0].Text, caption, form.DialogResult.ToString() };
                form.Dispose();
                cc.DeleteElement(device.Elementkey);
                return result;
            });
        }
    }

    public class DevicesWindowFixture : IDisposable
    {
        public readonly DevicesWindowHost Host;

        public DevicesWindowFixture()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("DevicesWindow", null, setup);
            Host = (DevicesWindowHost)domain.CreateInstanceAndUnwrap(typeof(DevicesWindowHost).Assembly.FullName, typeof(DevicesWindowHost).FullName);
            Host.Start();
        }

        public void Dispose()
        {
            Host.Cleanup();
        }
    }

    /// <summary>
    /// Runs alone, so that its window does not start beside the main window tests' one.
    /// </summary>
    [CollectionDefinition("Devices window", DisableParallelization = true)]
    public class DevicesWindowCollection : ICollectionFixture<DevicesWindowFixture>
    {
    }

    [Collection("Devices window")]
    public class DevicesMainWindowTests
    {
        private readonly DevicesWindowHost window;

        public DevicesMainWindowTests(DevicesWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void DataLoggingPointIsStoredInTheDeviceDatabaseAndDeleted()
        {
            Assert.Equal(new[] { "page", "Breaker 'A'", "90", EventAndAlarmDB.INVALID, "deleted" }, window.EventsAndAlarmsDatabase());
        }

        [Fact]
        public void CloudSettingsOfAPointAreSavedAndReadBack()
        {
            Assert.Equal(new[] { "5", "Feeder 'B' current", "4", "0", "1" }, window.CloudConfiguration());
        }

        [Fact]
        public void CertificateFormRefusesACountryCodeOfThreeLetters()
        {
            Assert.Equal(new[] { "IEC 104 Slave Channel 1.Node 0", "Country Code", "None" }, window.CertificateFormCountryCheck());
        }
    }
}
