/*
 * Tests network and events settings of a device. Two tests talk straight to a GatewayDevice on
 * loopback: one through coapWrapper set and get, one through DCCPCommnController's LAN and teaming
 * calls. The others drive the VPN and cloud dialogs in the shared main window, using
 * SettingsCertificatesTests helpers: Answer gets a timer that calls the callback for visible forms
 * and collects strings in seen, while Find and Press reach controls. Every main-window test
 * returns strings from RunJob and removes its devices in finally, so a failed step leaves no
 * device behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EasyConnect.AppWrapper.Communication.COAP;
using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.VPNConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface;
using Stubs.Device;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace EasyConnect.Tests
{
    /// <summary>Network and events settings of a device, in the running main window and against the stand-in.</summary>
    public class SettingsNetworkTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public SettingsNetworkTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void RfParameterSetOnTheDeviceIsReadBack()
        {
            // Binding port 0 lets the OS pick a free UDP port, which is read back and released for
            // the device to use.
            int port;
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                port = ((IPEndPoint)u.Client.LocalEndPoint).Port;
            using (var device = new GatewayDevice("127.0.0.1", 0, 0, port, 0))
            using (var form = new Veldario_Form_Template())
            {
                device.Start();
                // Reading Handle creates the form's window handle before the wrapper is given the
                // form.
                var handle = form.Handle;
                List<string> set = new List<string>();
                form.statusFunc = (v, m) => { };
                form.updateDGVFunc = (p, v) => { };
                // Only the status callback records, as "key:ok", so the assert sees whether the
                // set succeeded.
                form.setstatusFunc = (key, ok) => set.Add(key + ":" + ok);
                Parameter panId = new Parameter { Key = "PANID", HeaderText = "PAN ID", CellValue = "4321" };
                var wrapper = new coapWrapper(form, "127.0.0.1", false);
                wrapper.SetupClient("127.0.0.1", port, false);
                // Writes 4321 to the PanID resource of the first RF card.
                wrapper.set(panId, "/RF_CARD_1/NWSettings/PanID", "4321", 50);
                // Waits up to 100 rounds of 50 ms (5 s) while setParamValue and reqStatus both
                // stay true, pumping messages so the form's callbacks can run.
                for (int i = 0; i < 100 && wrapper.setParamValue && wrapper.reqStatus; i++) { Application.DoEvents(); Thread.Sleep(50); }
                // Cleared so that only the get can put 4321 back.
                panId.CellValue = string.Empty;
                wrapper.get("/RF_CARD_1/NWSettings/PanID", Coap_Func_Type.GETPARAM, panId, 100);
                for (int i = 0; i < 100 && wrapper.getParamValue && wrapper.reqStatus; i++) { Application.DoEvents(); Thread.Sleep(50); }
                Application.DoEvents();
                wrapper.terminateProcess();
                Assert.Equal(new[] { "PANID:True" }, set);
                Assert.Equal("4321", panId.CellValue);
            }
        }

        [Fact]
        public void TwoPortsOfASync3000S12R2AreBondedAndReadBack()
        {
            using (var device = new GatewayDevice("127.0.0.1", 2500, 2501, 15683, 14712) { Model = "41" })
            {
                // The device serves the interfaces of its model, so getLanSettings returns real
                // port names.
                device.UseModelInterfaces();
                device.Start();
                var ctrl = new DCCPCommnController();
                var consett = new ConnectionSettings("127.0.0.1", true, true, true, ConverterList.SYNC3000S12R2);
                ctrl.Connect(consett);
                try
                {
                    List<string> names, ips, masks, gateways;
                    string def, standby, hot;
                    // The port names read here become the slave list of the bond.
                    ctrl.getLanSettings(consett, ButtonID.VELDARIO_GET_LAN_SETTINGS, out names, out ips, out masks, out gateways, out def, out standby, out hot);
                    // setSlaveInterfaces turns the joined names into bytes; the same bytes come
                    // back in the teaming read.
                    byte[] slaves = TeamingInterface.setSlaveInterfaces(string.Join(",", names));
                    ctrl.ConfigureTeaming(consett, new List<DCCPCommnDefinitions.ReduntantIPInf> {
                        new DCCPCommnDefinitions.ReduntantIPInf("bond0", "10.0.0.5", "255.255.255.0", "10.0.0.1", true, Encoding.ASCII.GetString(slaves),
                            Encoding.ASCII.GetString(new byte[] { 1 }), Encoding.ASCII.GetString(BitConverter.GetBytes(100)), Encoding.ASCII.GetString(new byte[] { 0 })) });
                    List<DCCPCommnDefinitions.ReduntantIPInf> teams;
                    ctrl.getTeamingConfig(consett, ButtonID.VELDARIO_GET_TEAMING, out teams);
                    Assert.Equal(new[] { "eth0", "eth1" }, names);
                    // IfName comes back as a byte field, so trailing NUL bytes are trimmed before
                    // comparing.
                    Assert.Equal("bond0", Encoding.ASCII.GetString(teams.Single().IfName).TrimEnd('\0'));
                    Assert.Equal(slaves, teams[0].Slaves);
                }
                finally
                {
                    // Disconnects in finally, so a failed assert does not leave the connection
                    // open.
                    ctrl.DisConnect(consett);
                }
            }
        }

        [Fact]
        public void VpnDesignSavedFromItsFormKeepsItsServerWhenAClientIsTickedInTheGrid()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                string serverName = server.Name, clientName = client.Name;
                // A copy of the openssl folder is made for the certificate dialog and removed in
                // finally.
                List<string> copy = SettingsCertificatesTests.CopyOpensslFolder();
                List<string> seen = new List<string>();
                // Answers the certificate dialog first, then the VPN dialog; any other form is
                // left alone.
                Timer guard = SettingsCertificatesTests.Answer(seen, form =>
                {
                    if (form is fclsConfigVPNCertificates)
                    {
                        foreach (TextBox box in form.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>())
                            box.Text = box.MaxLength == 2 ? "DE" : "Grid";
                        SettingsCertificatesTests.Press(form.Controls.OfType<Button>().Single());
                        return true;
                    }
                    if (!(form is fclsConfigVPN))
                        return false;
                    ((ComboBox)SettingsCertificatesTests.Find(form, "cmbServer")).SelectedItem = serverName;
                    SettingsCertificatesTests.Find(form, "ipServerIp").Text = "127.0.0.1";
                    DataGridView grid = (DataGridView)SettingsCertificatesTests.Find(form, "dgvDevices");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["colDevice"].Value) == clientName);
                    // As a click on the client's tick: the current cell moves there.
                    grid.CurrentCell = row.Cells["colCheck"];
                    row.Cells["colCheck"].Value = true;
                    ((Button)SettingsCertificatesTests.Find(form, "btnGenVPNIP")).PerformClick();
                    SettingsCertificatesTests.Press((Button)SettingsCertificatesTests.Find(form, "btnOk"));
                    return true;
                });
                try
                {
                    // Runs the whole add flow; the guard answers its dialogs while the call waits.
                    cc.AddVPN();
                    VPNDesign design = cc.GetVPNDesignObj();
                    TreeView tree = (TreeView)fclsConfigurator.Instance().Controls.Find("MainTree", true)[0];
                    // Inserted at fixed positions so that these three checks come first, whatever
                    // the guard added.
                    seen.Insert(0, design.VpnServerObj == null ? "no server" : KeyGenerator.GetDeviceID(design.VpnServerObj.Elementkey) == KeyGenerator.GetDeviceID(server.Elementkey) ? "server" : "other server");
                    seen.Insert(1, design.VpnClientList.Count + " client");
                    // Counts tree nodes with the server's and the clients' element keys anywhere
                    // in MainTree; each must appear once.
                    seen.Insert(2, "nodes " + (design.VpnServerObj == null ? 0 : tree.Nodes.Find(design.VpnServerObj.Elementkey, true).Length)
                        + "," + design.VpnClientList.Sum(c => tree.Nodes.Find(c.Elementkey, true).Length));
                    cc.DeleteElement(design.Elementkey);
                    return seen.ToArray();
                }
                finally
                {
                    // Stopped first, so the timer cannot act on forms while the devices are being
                    // deleted.
                    guard.Stop();
                    cc.DeleteElement(client.Elementkey);
                    cc.DeleteElement(server.Elementkey);
                    SettingsCertificatesTests.RemoveCopy(copy);
                }
            });

            Assert.Equal(new[] { "server", "1 client", "nodes 1,1" }, shown);
        }

        [Fact]
        public void VpnDesignWhoseOnlyRedundantServerIpIsThePlaceholderOpensForEdit()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter server = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                Converter client = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC221));
                System.Collections.Hashtable[] values = { new System.Collections.Hashtable(), new System.Collections.Hashtable() };
                // Table 0 holds the server's parameters and table 1 the client's; each Parameter
                // gets the same XmlInnerText and CellValue.
                foreach (string[] kv in new[] { new[] { "0", "VPNMode", "Server" }, new[] { "0", "Port", "1194" },
                    new[] { "1", "VPNMode", "Client" }, new[] { "1", "Port", "1194" }, new[] { "1", "ServerIP", "10.0.0.1" }, new[] { "1", "ServerIP1", "0.0.0.0" } })
                    values[int.Parse(kv[0])].Add(kv[1], new Parameter { Key = kv[1], XmlInnerText = kv[2], CellValue = kv[2] });
                // As a project opens a stored design whose one redundant server IP is the placeholder.
                VPNDesign design = cc.CreateVPNDesign(1, KeyGenerator.GetDeviceID(server.Elementkey), values[0],
                    new Dictionary<string, System.Collections.Hashtable> { { KeyGenerator.GetDeviceID(client.Elementkey), values[1] } }, true);
                List<string> seen = new List<string>();
                Timer guard = SettingsCertificatesTests.Answer(seen, form =>
                {
                    if (!(form is fclsConfigVPN))
                        return false;
                    seen.Add("opened");
                    form.Close();
                    return true;
                });
                try
                {
                    // Any exception is recorded by type name, so the single entry "opened" means
                    // the dialog opened and no exception was thrown.
                    cc.EditVPNDesign();
                }
                catch (Exception ex)
                {
                    seen.Add(ex.GetType().Name);
                }
                finally
                {
                    guard.Stop();
                    cc.DeleteElement(design.Elementkey);
                    cc.DeleteElement(client.Elementkey);
                    cc.DeleteElement(server.Elementkey);
                }
                return seen.ToArray();
            });

            Assert.Equal(new[] { "opened" }, shown);
        }

        [Fact]
        public void CloudTicksSavedForANodeAreShownWhenTheDialogOpensAgain()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC2000S4R2));
                DeviceController devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(device.Elementkey));
                string protocol = ProtocolList.getProtocol("Modbus_RTU_Master");
                TreeItem channel = cc.AddConverterChilds(device.GetChild(ElementType.ProtocolConfiguration).Elementkey, ElementType.Channel, protocol);
                string station = cc.AddConverterChilds(channel.key, ElementType.MasterStation, protocol).key;
                cc.AddConverterChilds(station, ElementType.Profile, protocol);
                // A new profile row for the station; its parameters are set below and saved before
                // the events page opens.
                Row row = devCtrlr.CreateNewProfileRow(station, false);
                foreach (string[] kv in new[] { new[] { "OT", "Single Indications" }, new[] { "FT", "Read Coil Status" }, new[] { "Start", "10" }, new[] { "NPOINTS", "2" } })
                    ((Parameter)row.Parameters[kv[0]]).XmlInnerText = ((Parameter)row.Parameters[kv[0]]).CellValue = kv[1];
                // Saving creates the row's points, whose names NAME then holds.
                devCtrlr.SaveProfileRow(station, row, false);
                // The points of the row added here (any other row of the station left aside).
                string[] names = ((Parameter)row.Parameters["NAME"]).XmlInnerText.Split(':');
                GenericObject events = device.GetChild(ElementType.EventsAndAlarms);
                Form page = cc.GetSelectedForm(ElementType.EventsAndAlarms, events.Elementkey);
                page.Show();
                List<string> seen = new List<string>();
                int opened = 0;
                Timer guard = SettingsCertificatesTests.Answer(seen, form =>
                {
                    if (form.Name != "fclsCloudConfig")
                        return false;
                    TreeView tree = (TreeView)SettingsCertificatesTests.Find(form, "treeViewMain");
                    DataGridView grid = (DataGridView)SettingsCertificatesTests.Find(form, "dgvPointList");
                    tree.SelectedNode = tree.Nodes.Find(station, true)[0];
                    // The first time the dialog opens it sets and saves the ticks; the second time
                    // it only reads them and cancels.
                    if (opened++ == 0)
                    {
                        // A click on the first point's cloud tick, as the grid raises it; the device,
                        // then the station again, shown; then the header's Cloud box ticked.
                        typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[5].Value) == names[0]).Index) });
                        // Selecting the device and then the station again reloads the station's
                        // grid before the header box is ticked.
                        tree.SelectedNode = tree.Nodes[0];
                        tree.SelectedNode = tree.Nodes.Find(station, true)[0];
                        ((CheckBox)SettingsCertificatesTests.Find(form, "chkCloud")).Checked = true;
                        SettingsCertificatesTests.Press((Button)SettingsCertificatesTests.Find(form, "buttonSave"));
                    }
                    else
                    {
                        // Reads columns 0 and 1 of this row's points only, as "col0/col1" per
                        // point.
                        seen.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => names.Contains(Convert.ToString(r.Cells[5].Value)))
                            .Select(r => Convert.ToString(r.Cells[0].Value) + "/" + Convert.ToString(r.Cells[1].Value))));
                        seen.Add(((CheckBox)SettingsCertificatesTests.Find(form, "chkCloud")).Checked.ToString());
                        SettingsCertificatesTests.Press((Button)SettingsCertificatesTests.Find(form, "buttonCancel"));
                    }
                    return true;
                });
                try
                {
                    Button open = (Button)page.Controls.Find("btnCloud", true)[0];
                    // Two clicks: the first opens the dialog that saves, the second opens it again
                    // to read back.
                    open.PerformClick();
                    open.PerformClick();
                }
                finally
                {
                    guard.Stop();
                    page.Close();
                    cc.DeleteElement(device.Elementkey);
                }
                return seen.ToArray();
            });

            // After reopening, the first point shows True/False, the second True/True, and the
            // header's Cloud box stays ticked.
            Assert.Equal(new[] { "True/False,True/True", "True" }, shown);
        }
    }
}
