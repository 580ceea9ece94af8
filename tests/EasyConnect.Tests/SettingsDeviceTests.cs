using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The settings jobs that reach a device, against the gateway stand-in on 127.0.0.2 (this
    /// machine, apart from the communication tests' 127.0.0.1 on the same ports).
    /// </summary>
    public class SettingsDeviceTests : IDisposable, IClassFixture<MainWindowFixture>
    {
        private const string IP = "127.0.0.2";
        private readonly GatewayDevice device;
        private readonly MainWindowHost window;

        static SettingsDeviceTests()
        {
            // The built-in protocol list, filled once by the protocol tests' type initializer
            // (the runtime runs it once), as the main window fills it at start; test classes
            // run side by side, so a second filler would race it.
            RuntimeHelpers.RunClassConstructor(typeof(ProtocolsTcpTests).TypeHandle);
        }

        public SettingsDeviceTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
            // UserName and Password match the credentials the sign-in handlers type and the
            // routing forms pass.
            device = new GatewayDevice(IP, 2500, 2501, 25683, 24712) { UserName = "admin", Password = "secret" };
            device.Start();
        }

        public void Dispose()
        {
            // Called after each test, so no gateway outlives its test.
            device.Dispose();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The cast throws if the named control has another type; Single throws on zero or
            // several matches.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void LanSettingsAreReadFromTheDeviceAndANewAddressIsConfiguredOnIt()
        {
            // Set before the job so the gateway reports the same model as the converter added
            // inside it.
            device.Model = "SYNC261";
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC261));
                // This constructor takes the device controller too; the second test uses the one
                // taking only the key.
                getLanSettings form = new getLanSettings(conv.Elementkey, cc.GetDeviceController(KeyGenerator.GetDeviceID(conv.Elementkey)));
                form.Controls.Find("ipConnect", true)[0].Text = IP;
                Timer signIn = new Timer { Interval = 100 };
                // Signs in on every tick while an authentication dialog is open, with the
                // credentials the gateway was given.
                signIn.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open is fclsAuthenticateRoute)
                        {
                            open.Controls.Find("txtBxUserName", true)[0].Text = "admin";
                            open.Controls.Find("txtBxPassword", true)[0].Text = "secret";
                            ((Button)open.Controls.Find("btnOK", true)[0]).PerformClick();
                        }
                        else if (open.GetType().Name.Contains("MessageBox"))
                        {
                            // The restart question is answered Yes; any other box fails the job
                            // instead of hanging it.
                            Button yes = open.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                            if (yes != null)
                                yes.PerformClick();
                            else
                                open.Close();
                        }
                    }
                };
                signIn.Start();
                // Called directly with no sender or arguments; the test relies on the timer
                // answering its prompts before it returns.
                form.btnOk_Click(null, null);
                GenericObject lan = conv.GetLanSettingsObj();
                // result[3] is filled after the edit; the LAN object is flattened to one Name=Ip
                // entry per child interface.
                string[] result = { form.DialogResult.ToString(), string.Join(",", form.Interfacelist),
                    string.Join(",", lan.ChildList.Select(c => ((Parameter)c.Parameters["Name"]).CellValue + "=" + ((Parameter)c.Parameters["Ip"]).CellValue)), null };

                // The new address is then configured on the device from the LAN settings form.
                fclsLanSettings edit = new fclsLanSettings(lan, ConverterList.SYNC261, cc.GetDeviceController(KeyGenerator.GetDeviceID(conv.Elementkey)), IP);
                edit.Show();
                // Changes the first interface's address; after saving, the LAN object's first
                // child and the gateway's eth0 must both carry it.
                edit.Controls.Find("ipInt1Ip", true)[0].Text = "127.0.0.9";
                ((Button)edit.Controls.Find("btnSave", true)[0]).PerformClick();
                // The timer stays on through the save so that sign-in and restart prompts raised
                // there are answered too.
                signIn.Stop();
                result[3] = edit.DialogResult + ":" + ((Parameter)lan.ChildList[0].Parameters["Ip"]).CellValue;
                edit.Close();
                cc.DeleteElement(conv.Elementkey);
                return result;
            });

            Assert.Equal(new[] { "OK", "eth0", "eth0=" + IP, "OK:127.0.0.9" }, shown);
            Assert.Equal("127.0.0.9", device.Interfaces.Single(i => i.Name == "eth0").IP);
        }

        [Fact]
        public void LanSettingsFormGivenOnlyTheDeviceKeyReadsTheDevicesInterfaces()
        {
            device.Model = "SYNC261";
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC261));
                // Only the key is given; the test expects the same read result as when a device
                // controller is passed.
                getLanSettings form = new getLanSettings(conv.Elementkey);
                form.Controls.Find("ipConnect", true)[0].Text = IP;
                Timer signIn = new Timer { Interval = 100 };
                signIn.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open is fclsAuthenticateRoute)
                        {
                            open.Controls.Find("txtBxUserName", true)[0].Text = "admin";
                            open.Controls.Find("txtBxPassword", true)[0].Text = "secret";
                            ((Button)open.Controls.Find("btnOK", true)[0]).PerformClick();
                        }
                        else if (open.GetType().Name.Contains("MessageBox"))
                            open.Close();   // an error box fails the job instead of hanging it
                    }
                };
                signIn.Start();
                form.btnOk_Click(null, null);
                // Stopped right after the read, since this test changes nothing on the device.
                signIn.Stop();
                GenericObject lan = conv.GetLanSettingsObj();
                string[] result = { form.DialogResult.ToString(), string.Join(",", lan.ChildList.Select(c => ((Parameter)c.Parameters["Name"]).CellValue + "=" + ((Parameter)c.Parameters["Ip"]).CellValue)) };
                cc.DeleteElement(conv.Elementkey);
                return result;
            });

            Assert.Equal(new[] { "OK", "eth0=" + IP }, shown);
        }

        [Fact]
        public void RoutingTableIsReadFromTheDeviceAndADeletedRouteIsRemovedOnSave()
        {
            device.Routes.Add(new GatewayRoute { Device = "eth0", Gateway = "192.0.2.254" });
            device.Routes.Add(new GatewayRoute { Device = "eth0", IP = "198.51.100.0", Netmask = "255.255.255.0", Gateway = "192.0.2.1", Metric = 2 });
            device.Routes.Add(new GatewayRoute { Device = "eth1", IP = "203.0.113.9", Host = true });

            // As the connect form opens it, after its sign-in: the table reuses those credentials.
            fclsRoutingTable table = new fclsRoutingTable(null, ConverterList.SYNC211, IP, true, "admin", "secret");
            DataGridView grid = Find<DataGridView>(table, "dgvRoutes");
            Assert.Equal(new[] { "198.51.100.0/255.255.255.0/192.0.2.1/2/Network", "203.0.113.9/0.0.0.0/0.0.0.0/0/Host" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("/", r.Cells["IP"].Value, r.Cells["Netmask"].Value,
                    r.Cells["Gateway"].Value, r.Cells["Metric"].Value, r.Cells["Target"].Value)));

            table.Show();
            grid.Rows[0].Selected = true;
            Find<Button>(table, "btnDelete").PerformClick();
            Find<Button>(table, "btnSave").PerformClick();

            Assert.Equal(new[] { "0.0.0.0", "203.0.113.9" }, device.Routes.Select(r => r.IP));
        }
        [Fact]
        public void DeletedHostAndRejectRoutesAreSentAsRouteDelLinesTheDeviceMatches()
        {
            device.Routes.Add(new GatewayRoute { Device = "eth0", IP = "198.51.100.7", Host = true, Gateway = "192.0.2.1", Metric = 3 });
            device.Routes.Add(new GatewayRoute { Device = "eth1", IP = "203.0.113.0", Netmask = "255.255.255.0", Reject = true });

            fclsRoutingTable table = new fclsRoutingTable(null, ConverterList.SYNC211, IP, true, "admin", "secret");
            DataGridView grid = Find<DataGridView>(table, "dgvRoutes");
            table.Show();
            // Row 0 is selected both times because the first deletion moves the second route up
            // into row 0.
            for (int i = 0; i < 2; i++)
            {
                grid.Rows[0].Selected = true;
                Find<Button>(table, "btnDelete").PerformClick();
            }
            // Saving writes the route del lines to the delRoute file on the gateway, which then
            // drops the matching routes.
            Find<Button>(table, "btnSave").PerformClick();

            // A host route names its device; a reject route names none (route del takes not both).
            Assert.Equal("route del -host 198.51.100.7 dev eth0 gw 192.0.2.1 metric 3 \n"
                + "route del -net 203.0.113.0 netmask 255.255.255.0 metric 0 reject \n",
                System.Text.Encoding.ASCII.GetString(device.Files["/home/lite/out/delRoute"]).Replace("\r\n", "\n"));
            // Both routes are gone, including the reject route that had no metric and was sent as
            // metric 0.
            Assert.Empty(device.Routes);
        }
    }
}
