using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.GlobalData;
using EasyConnect.User_Interface.Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>A SYNC1811 added through its selector and parameter dialogs; a route added through the routing pop-up.</summary>
    public partial class MainWindowHost
    {
        /// <summary>
        /// Types values in the value cells of a parameter grid (row, text, row, text, ...) as a
        /// user does, then moves on to the row given first so the last edit is left too.
        /// </summary>
        private static void Type(DataGridView grid, int leaveTo, params object[] rowsAndTexts)
        {
            grid.Focus();
            for (int i = 0; i < rowsAndTexts.Length; i += 2)
            {
                grid.CurrentCell = grid.Rows[(int)rowsAndTexts[i]].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = (string)rowsAndTexts[i + 1];
            }
            grid.CurrentCell = grid.Rows[leaveTo].Cells[1];
        }

        /// <summary>
        /// Adds a SYNC1811: Next in the selector, then in the parameter dialog types the device
        /// name "Pump7" (moving on to another row), Next and OK. The result: the tree nodes under
        /// the new device and the message boxes closed on the way.
        /// </summary>
        public string[] AddSync1811()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                bool typed = false, next = false;
                return Answered(f =>
                {
                    if (f is fclsSYNC1811Selector)
                    {
                        // Not counted as a pending press: its click holds the parameter dialog.
                        if (!next)
                            f.BeginInvoke((Action)f.Controls.OfType<Button>().First(b => b.Text == "Next").PerformClick);
                        return next = true;
                    }
                    if (!(f is fclsSYNC1811Params))
                        return false;
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvCommonParams", true)[0];
                    if (!typed)
                    {
                        typed = true;
                        int row = grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == Converter.CONVERTER_NAME).Index;
                        Later(f, () => Type(grid, row == 0 ? 1 : 0, row, "Pump7"));
                    }
                    Press((Button)f.Controls.Find("btnOK", true)[0]);
                    return true;
                }, () =>
                {
                    string key = cc.AddConverter(ConverterList.SYNC1811);
                    GenericObject conv = cc.GetConverterObj(key);
                    if (conv == null)
                        return new[] { "device " + key + " removed", "" };
                    TreeNode device = Node(conv.Elementkey);
                    List<string> nodes = new List<string>();
                    if (device != null)
                        foreach (TreeNode n in device.Nodes)
                            nodes.Add(n.Text + "(" + n.Nodes.Count + ")");
                    string name = device == null ? "no node" : device.Text;
                    cc.DeleteElement(conv.Elementkey);
                    return new[] { name, string.Join(",", nodes) };
                });
            });
        }

        /// <summary>
        /// Opens the routing table of the gateway stand-in on 127.0.0.2 as the connect form does,
        /// opens the routing pop-up and leaves it with Close, then adds a route through it (typing
        /// metric 4 and IP 198.51.100.9 in its grid, then OK) and saves the table. The result: the device's routes, then the message
        /// boxes closed on the way.
        /// </summary>
        public string[] RoutingPopUp()
        {
            return Run(() =>
            {
                GatewayDevice device = new GatewayDevice("127.0.0.2", 2500, 2501, 25683, 24712) { UserName = "admin", Password = "secret" };
                device.Start();
                int opened = 0;
                try
                {
                    return Answered(f =>
                    {
                        if (!(f is fclsRoutingPopUp) || opened == 2)
                            return f is fclsRoutingPopUp;
                        if (++opened == 1)
                        {
                            Press((Button)f.Controls.Find("btnClose", true)[0]);
                            return true;
                        }
                        DataGridView grid = (DataGridView)f.Controls.Find("dgvParameters", true)[0];
                        Func<string, int> row = key => grid.Rows.Cast<DataGridViewRow>().First(r => ((Parameter)r.Tag).Key == key).Index;
                        Later(f, () => Type(grid, row("Gateway"), row("Metric"), "4", row("IP"), "198.51.100.9"));
                        Press((Button)f.Controls.Find("btnOK", true)[0]);
                        return true;
                    }, () =>
                    {
                        fclsRoutingTable table = new fclsRoutingTable(null, ConverterList.SYNC211, "127.0.0.2", true, "admin", "secret");
                        table.Show();
                        ((Button)table.Controls.Find("btnAdd", true)[0]).PerformClick();
                        ((Button)table.Controls.Find("btnAdd", true)[0]).PerformClick();
                        ((Button)table.Controls.Find("btnSave", true)[0]).PerformClick();
                        return device.Routes.Select(r => (r.Host ? "-host " : "-net ") + r.IP + " dev " + r.Device + " metric " + r.Metric).ToArray();
                    });
                }
                finally
                {
                    device.Dispose();
                }
            });
        }

        /// <summary>
        /// Clicks DLMS API, then DLMS TUNNEL on a new SYNC941's Application Settings page. The
        /// result: the page's protocols, the selected node's parent and the channel's catalogue
        /// objects after the first click, the message of each click, the channels of the node.
        /// </summary>
        public string[] AddMeterChannelsOnApplicationSettings()
        {
            return Run(() => MeterCatalogueJobs.FromTheProgramStart(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject conv = AddDevice(ConverterList.SYNC941);
                string app = conv.GetChild(ElementType.APPSettings).Elementkey;
                DataGridView protocols = (DataGridView)fclsApplicationSettings.Instance(app).Controls.Find("dgvProtocols", true)[0];
                Func<int, string> click = row =>
                {
                    string shown;
                    DevicesTests.AnswerMessageBox(() => { typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(protocols, new object[] { new DataGridViewCellEventArgs(0, row) }); return true; }, out shown);
                    return shown ?? "";
                };
                string first = click(0);
                TreeNode selected = ((TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0]).SelectedNode;
                DLMSApi api = cc.GetObject(selected.Name) as DLMSApi;
                string[] result = { string.Join(",", protocols.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)), (selected.Parent.Name == app).ToString(),
                    api == null ? "not a DLMS API channel" : string.Join(",", api.htObjects.Keys.Take(2)), first, click(1), string.Join(",", cc.GetObject(app).ChildList.Select(c => c.ProtocolType)) };
                cc.DeleteElement(conv.Elementkey);
                return result;
            }));
        }
    }

    public partial class MainWindowMenuTests
    {
        [Fact]
        public void ApplicationSettingsPageAddsOneMeterChannel()
        {
            string[] shown = window.AddMeterChannelsOnApplicationSettings();
            Assert.Equal(new[] { "DLMS API,DLMS TUNNEL", "True", "Clock,Meter Serial Number", "", "DLMS_API" }, shown.Take(4).Concat(shown.Skip(5)));
            Assert.StartsWith("Channel: You can configure only 1 channels", shown[4]);
        }

        [Fact]
        public void Sync1811IsAddedThroughItsSelectorWithItsTreeNodes()
        {
            Assert.Equal(new[] { "Pump7 : SYNC1811-M3", "Device Settings(1)", "" }, window.AddSync1811());
        }

        [Fact]
        public void RouteTypedInTheRoutingPopUpIsSentToTheDeviceOnSave()
        {
            Assert.Equal(new[] { "-host 198.51.100.9 dev eth0 metric 4", "Routing table is empty ." }, window.RoutingPopUp());
        }
    }
}
