using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// Serial protocols' stations, rows and child objects edited through the main window's
    /// controllers, saved into a project file and opened again, as File - Save and File - Open do.
    /// </summary>
    [Collection("Data")]
    public class SerialRoundTripTests
    {
        private readonly DataMainWindow app;

        public SerialRoundTripTests(DataMainWindow app)
        {
            this.app = app;
        }

        /// <summary>The serial stations and rows that the protocols' round trip leaves out.</summary>
        [Theory]
        [InlineData("RP570_Master", "MasterStation", true)]
        [InlineData("RTK_Master", "MasterStation", true)]
        [InlineData("Selbevio_Modbus_Master", "MasterStation", true)]
        [InlineData("SPA_Master", "MasterStation", true)]
        [InlineData("EXCOM_Master", "MasterStation", true)]
        [InlineData("Zigbee_SEP_Master", "MasterStation", true)]
        [InlineData("Modbus_RTU_Slave", "SlaveStation", true)]
        public void EditedStationsAndRowsOpenAsSaved(string protocolType, string stationType, bool withRow)
        {
            new ProtocolsRoundTripTests(app).EditedChannelStationsAndRowsOpenAsSaved(protocolType, stationType, withRow);
        }

        private static string Value(GenericObject obj, string key)
        {
            return ((Parameter)obj.Parameters[key]).XmlInnerText;
        }

        /// <summary>Edits a value as the station's grid does; a refusal comes back as its message.</summary>
        private static string Set(GenericObject obj, string key, string value)
        {
            try
            {
                List<Parameter> changed;
                return ConfigurationController.Instance().ModifyParameter(obj.Elementkey, (Parameter)obj.Parameters[key], value, out changed, UpdateType.MODIFY).ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        private static void NewConfiguration()
        {
            typeof(fclsConfigurator).GetMethod("newConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), null);
        }

        private static void SaveAndOpen()
        {
            string file = Path.Combine(Path.GetTempPath(), "SerialRoundTrip" + Guid.NewGuid().ToString("N") + ".ecc");
            ConfigurationController.Instance().SaveConfiguration(file);
            typeof(fclsConfigurator).GetMethod("OpenConfiguration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fclsConfigurator.Instance(), new object[] { file });
            File.Delete(file);
        }

        /// <summary>A new device's first channel of the protocol with one station.</summary>
        private static GenericObject NewStation(string protocolType, ElementType stationType)
        {
            ConfigurationController cc = ConfigurationController.Instance();
            NewConfiguration();
            cc.AddConverter(ConverterList.SYNC3000S16R2);
            string protocol = ProtocolList.getProtocol(protocolType);
            string channel = cc.AddConverterChilds(cc.GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol).key;
            return cc.GetObject(cc.AddConverterChilds(channel, stationType, protocol).key);
        }

        /// <summary>The station of the opened project's first device.</summary>
        private static GenericObject OpenedStation()
        {
            return ConfigurationController.Instance().GetAllDevices()[0].GetChild(ElementType.ProtocolConfiguration).ChildList
                .First(c => c.ElementType == ElementType.Channel).ChildList.First(c => c is Station);
        }

        private static string Points(GenericObject station)
        {
            return Value(station, "NOOFDIGI") + "/" + Value(station, "NOOFANLG") + ": " + string.Join(",", station.ChildList
                .Where(c => c.ElementType == ElementType.DIGITALPOINT || c.ElementType == ElementType.ANALOGPOINT)
                .Select(c => ((Parameter)c.Parameters.Values.Cast<Parameter>().First(p => p.RowColIndex == 0)).CellValue));
        }

        [Fact]
        public void Iec103MasterDisturbanceCountsMakeTheirPointsAndOpenAsSaved()
        {
            string[] r = app.Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject station = NewStation("IEC_103_Master", ElementType.MasterStation);
                // Selecting the station's node opens its form with the point tabs.
                cc.GetSelectedForm(ElementType.MasterStation, station.Elementkey);
                Set(station, "ENDR", "1");
                Set(station, "NOOFDIGI", "3");
                Set(station, "NOOFANLG", "2");
                Set(station, "NOOFDIGI", "1");
                string made = Points(station);
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(station.Elementkey));
                Dictionary<string, List<string>> table = new Dictionary<string, List<string>>(dc.micomDIGIPOINTS);
                dc.micomDIGIPOINTS.Clear();
                string refused = Set(station, "DIVTYPE", "1");
                string afterRefusal = Points(station) + " " + Value(station, "DIVTYPE");
                foreach (KeyValuePair<string, List<string>> kv in table)
                    dc.micomDIGIPOINTS.Add(kv.Key, kv.Value);

                SaveAndOpen();
                GenericObject opened = OpenedStation();
                string reopened = Points(opened);
                cc.GetSelectedForm(ElementType.MasterStation, opened.Elementkey);
                Set(opened, "ENDR", "0");
                return new[] { made, refused, afterRefusal, reopened, Points(opened) };
            });
            Assert.Equal("1/2: Digital Point 1,Analog Point 1,Analog Point 2", r[0]);
            Assert.Contains("CSV", r[1]);
            Assert.Equal(r[0] + " 0", r[2]);
            Assert.Equal(r[0], r[3]);
            Assert.Equal("0/0: ", r[4]);
        }
    }
}
