/*
 * Tests that device settings written by the configuration controller and its database helpers come
 * back with their values after the configuration is saved and opened again. Every test runs its
 * body through the shared DataMainWindow's Run and asserts on the values it returns. Most tests
 * follow the same steps: start a new configuration, add a device, add or edit settings, call
 * SaveAndOpen on a temporary .ecc file, then read the parameters back from the device. Other tests
 * check that a truncated settings file is left unchanged after a failed read, that a VPN design
 * keeps its server and client, and that the PTP slave configuration file follows the time
 * synchronisation settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The settings databases and files of a device (SettingsDBMgmt), written when the main window
    /// saves a configuration (or when the setting is added) and read when it opens it again.
    /// </summary>
    [Collection("Data")]
    public class DataSettingsTests
    {
        /// <summary>
        /// xUnit injects the collection fixture through the constructor, and tests in the "Data"
        /// collection never run in parallel, so they can share this window.
        /// </summary>
        private readonly DataMainWindow app;
        /// <summary>
        /// Each test instance gets its own .ecc path.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "DataSettings" + Guid.NewGuid().ToString("N") + ".ecc");

        public DataSettingsTests(DataMainWindow app)
        {
            this.app = app;
        }

        /// <summary>
        /// Parameters is keyed by parameter key, and a missing key makes the cast return null, so
        /// Set would then throw a NullReferenceException.
        /// </summary>
        private static Parameter Param(GenericObject obj, string key)
        {
            return (Parameter)obj.Parameters[key];
        }

        private static void Set(GenericObject obj, string key, string value)
        {
            // Both the shown value and the XML value are set, but only XmlInnerText is read back
            // after reopening.
            Param(obj, key).XmlInnerText = Param(obj, key).CellValue = value;
        }

        private Converter NewDevice(ConverterList model)
        {
            // Starting a new configuration leaves the new device as the only one, which
            // FirstDevice relies on.
            app.NewConfiguration();
            // AddConverter returns the device key as a string, and GetConverterObj resolves that
            // key to the Converter.
            return app.Controller.GetConverterObj(app.Controller.AddConverter(model));
        }

        private Converter FirstDevice()
        {
            // Index 0 is the device that NewDevice added, since the configuration was emptied
            // before it.
            return (Converter)app.Controller.GetAllDevices()[0];
        }

        /// <summary>
        /// The two rows with the same MOBNO key differ only by the '+' and the space, checking that
        /// these characters survive the save.
        /// </summary>
        [Theory]
        [InlineData(ConverterList.SYNC211, ElementType.Dialup, "APNName", "plant.apn")]
        [InlineData(ConverterList.SYNC211, ElementType.DialinOption, "ClientIP", "10.4.2.9")]
        [InlineData(ConverterList.SYNC211, ElementType.SNMP, "syslocation", "Plant2")]
        [InlineData(ConverterList.SYNC211, ElementType.RALBETOSettings, "MOBNO", "5550100")]
        [InlineData(ConverterList.SYNC211, ElementType.RALBETOSettings, "MOBNO", "+44 5550100")]
        [InlineData(ConverterList.SYNC1911, ElementType.HMI, "ENWEBSERVR", "1")]
        public void SettingAddedFromTheTreeOpensAgainWithItsValue(ConverterList model, ElementType type, string key, string value)
        {
            // Run returns the lambda's result, and the assertions are made outside it.
            string back = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                Converter device = NewDevice(model);
                // AddConverterChilds adds the setting under the device's settings object and
                // returns the new element, whose key GetObject resolves.
                Set(cc.GetObject(cc.AddConverterChilds(device.GetSettingsObj().Elementkey, type).key), key, value);
                app.SaveAndOpen(file);
                return Param(FirstDevice().GetChild(type), key).XmlInnerText;
            });
            Assert.Equal(value, back);
        }

        [Fact]
        public void NatTableAndItsRuleOpenAgainWithIpForwardingLockedOn()
        {
            string[] back = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                Converter device = NewDevice(ConverterList.SYNC261);
                GenericObject network = device.GetNetworkObj();
                cc.AddConverterChilds(network.Elementkey, ElementType.NATTable);
                // The table is added through the configuration controller, but the rule is added
                // through the device controller, and the returned element is cast to NATRules.
                NATRules rule = (NATRules)cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)).AddElement(network.Elementkey, ElementType.NAT);
                Set(rule, "Src", "Any");
                Set(rule, "DstIP", "127.0.0.9");
                Set(rule, "TransDst", "192.168.1.9");
                // saveNATTable writes the rule to its database before the configuration is saved.
                FireWallSettDBMgmnt.saveNATTable(rule);
                app.SaveAndOpen(file);

                GenericObject opened = FirstDevice().GetNetworkObj();
                GenericObject nat = opened.GetChild(ElementType.NAT);
                // Returning strings lets one array assert check every value: IP forwarding is
                // expected to be "1" with its cell disabled once a NAT table exists.
                return new[] { (opened.GetChild(ElementType.NATTable) != null).ToString(), Param(opened, "ENABLEIPFWD").XmlInnerText,
                    Param(opened, "ENABLEIPFWD").IsCellEnabled.ToString(), Param(nat, "DstIP").XmlInnerText, Param(nat, "TransDst").XmlInnerText };
            });
            Assert.Equal(new[] { "True", "1", "False", "127.0.0.9", "192.168.1.9" }, back);
        }

        [Fact]
        public void PortForwardingRuleIsStoredInItsDatabaseAndOpensAgain()
        {
            string[] back = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                Converter device = NewDevice(ConverterList.SYNC2101);
                DeviceController dc = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                // As the port forwarding page's Add Rule does once its dialog is confirmed.
                GenericObject rule = dc.AddElement(device.GetChild(ElementType.PORTFORWARDTABLE).Elementkey, ElementType.PORTFORWARD);
                Set(rule, "LISTENPORT", "8081");
                // savePFDetails writes the rule into the port forwarding database that SaveAndOpen
                // then saves.
                new portForwardingDBMgmt(dc).savePFDetails(rule);
                app.SaveAndOpen(file);

                List<string> ports = new List<string>();
                // Each child of the table is one rule, so a single "8081" also shows the rule was
                // not duplicated.
                foreach (GenericObject child in FirstDevice().GetChild(ElementType.PORTFORWARDTABLE).ChildList)
                    ports.Add(Param(child, "LISTENPORT").XmlInnerText);
                return ports.ToArray();
            });
            Assert.Equal(new[] { "8081" }, back);
        }

        [Fact]
        public void SettingsFileCutShortIsNotOverwrittenByTheNextSection()
        {
            // The text stops in the middle of the SNMP tag, so the file is not well-formed XML.
            const string cut = "<Settings><VPNSettings><VPNEnable Value=\"1\" /></VPNSettings><SNMP";
            string[] back = app.Run(() =>
            {
                Converter device = NewDevice(ConverterList.SYNC211);
                string settings = Path.GetTempFileName();
                File.WriteAllText(settings, cut);
                // Record.Exception captures the failure instead of failing the test, and the file
                // is read straight after to check that its contents are unchanged.
                Exception refused = Record.Exception(() => SettingsDBMgmt.AddDeviceInfo(settings, device));
                string kept = File.ReadAllText(settings);
                // GetTempFileName created the file, so the test deletes it before returning.
                File.Delete(settings);
                return new[] { (refused != null).ToString(), kept };
            });
            Assert.Equal(new[] { "True", cut }, back);
        }

        /// <summary>
        /// The arguments are key and value pairs. An odd count throws IndexOutOfRangeException, and
        /// a repeated key makes Hashtable.Add throw ArgumentException.
        /// </summary>
        private static Hashtable Values(params string[] keyValues)
        {
            Hashtable values = new Hashtable();
            for (int i = 0; i < keyValues.Length; i += 2)
                values.Add(keyValues[i], new Parameter { Key = keyValues[i], XmlInnerText = keyValues[i + 1] });
            return values;
        }

        [Fact]
        public void VpnDesignOpensAgainWithItsServerAndClient()
        {
            string[] back = app.Run(() =>
            {
                ConfigurationController cc = app.Controller;
                string server = KeyGenerator.GetDeviceID(NewDevice(ConverterList.SYNC211).Elementkey);
                // The client is added to the same configuration as the server, without starting a
                // new one.
                string client = cc.AddConverter(ConverterList.SYNC221);
                cc.CreateVPNDesign(1, server, Values("VPNMode", "Server", "Port", "1195"),
                    new Dictionary<string, Hashtable> { { client, Values("VPNMode", "Client", "Port", "1195") } }, false);
                app.SaveAndOpen(file);

                VPNDesign design = cc.GetVPNDesignObj();
                // Each client element is mapped to its device ID and the IDs are joined with
                // commas, so with one client the result must equal that client's ID.
                string clients = string.Join(",", design.VpnClientList.ConvertAll(c => KeyGenerator.GetDeviceID(c.Elementkey)));
                return new[] { server, client, KeyGenerator.GetDeviceID(design.VpnServerObj.Elementkey), clients, Param(design.VpnServerObj, "Port").XmlInnerText };
            });
            Assert.Equal(back[0], back[2]);
            Assert.Equal(back[1], back[3]);
            Assert.Equal("1195", back[4]);
        }

        [Fact]
        public void PtpSlaveConfigurationIsWrittenFromTheTimeSynchronisationSettings()
        {
            string config = app.Run(() =>
            {
                GenericObject timeSync = NewDevice(ConverterList.SYNC211).GetChild(ElementType.TimeSync);
                Set(timeSync, "domain", "5");
                // Only the domain was set, yet the file already holds it, so the file is written
                // from the time synchronisation settings before this read.
                return File.ReadAllText(new PTPSlaveConfigMgmt(FirstDevice()).slaveConfigFilePath);
            });
            Assert.Contains("ptpengine:domain = 5", config);
            // The expected text includes a trailing space after Y.
            Assert.Contains("ptpengine:slave_only = Y ", config);
            Assert.DoesNotContain("IRIG", config);
        }
    }
}
