using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>The settings pages as the device tree opens them, in the running main window.</summary>
    public class SettingsMainWindowTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public SettingsMainWindowTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void LanSettingsNodeOpensThePageOfTheDevicesInterfaces()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                GenericObject lan = device.GetLanSettingsObj();
                Form page = cc.GetSelectedForm(ElementType.LanSettings, lan.Elementkey);
                DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                string[] rows = grid.Rows.Cast<DataGridViewRow>().Select(r => page.GetType().Name + ":" + r.Cells[0].Value).ToArray();
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            Assert.Equal(new[] { "tabLanSettings:eth0" }, shown);
        }

        [Fact]
        public void VpnDesignNodeOpensThePageOfItsServerAndClients()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                Dictionary<string, Hashtable> clients = new Dictionary<string, Hashtable> { { KeyGenerator.GetDeviceID(client.Elementkey), new Hashtable() } };
                string designKey = cc.CreateVPNDesign(1, KeyGenerator.GetDeviceID(server.Elementkey), new Hashtable(), clients, false).Elementkey;
                Form page = cc.GetSelectedForm(ElementType.VPNDesign, designKey);
                DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                string[] rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Device"].Value + ":" + r.Cells["Role"].Value).ToArray();
                cc.DeleteElement(designKey);
                cc.DeleteElement(client.Elementkey);
                cc.DeleteElement(server.Elementkey);
                return rows;
            });

            Assert.Equal(2, shown.Length);
            Assert.EndsWith(":Server", shown[0]);
            Assert.EndsWith(":Client", shown[1]);
        }

        [Fact]
        public void PortForwardingPageListsTheRulesOfTheTable()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                GenericObject table = Descendant(device, ElementType.PORTFORWARDTABLE);
                cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey)).AddElement(table.Elementkey, ElementType.PORTFORWARD);
                Form page = cc.GetSelectedForm(ElementType.PORTFORWARDTABLE, table.Elementkey);
                DataGridView grid = page.Controls.Find("dgvInterfaces", true).OfType<DataGridView>().Single();
                string[] rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => page.GetType().Name + ":" + r.Cells[0].Value).ToArray();
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            Assert.Single(shown);
            Assert.StartsWith("tabPortForwarding:", shown[0]);
        }

        [Fact]
        public void RfInterfaceNodeOpensItsParameterList()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2101M1));
                GenericObject rf = Descendant(device, ElementType.RFInterface);
                Form page = cc.GetSelectedForm(ElementType.RFInterface, rf.Elementkey);
                DataGridView grid = ((EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface.fclsRFInterface)page)
                    .Controls.Find("mainFill", true)[0].Controls.OfType<Form>().Single().Controls.OfType<DataGridView>().Single();
                string[] rows = new[] { page.GetType().Name, grid.Rows.Count.ToString(), (grid.Rows.Count == rf.Parameters.Count).ToString() };
                cc.DeleteElement(device.Elementkey);
                return rows;
            });

            Assert.Equal("fclsRFInterface", shown[0]);
            Assert.NotEqual("0", shown[1]);
        }

        private static GenericObject Descendant(GenericObject parent, ElementType type)
        {
            foreach (GenericObject child in parent.ChildList)
            {
                GenericObject found = child.ElementType == type ? child : Descendant(child, type);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
