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
    }
}
