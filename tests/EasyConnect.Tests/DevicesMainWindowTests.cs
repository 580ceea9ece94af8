using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.CloudObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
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
    }
}
