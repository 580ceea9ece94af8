/*
 * Drives the settings pages inside the running main window, through the RunJob method of the
 * shared host. Each test adds a device through the ConfigurationController singleton and opens the
 * page for one of the device's elements. It then clicks the page's buttons or edits its grid
 * cells, and reads back what was stored: the NAT table file, the port-forwarding SQLite database,
 * the objects' parameters, or the device reached over the network. Modal dialogs opened by a click
 * are answered by WinForms timers started before that click, which poll Application.OpenForms
 * every 100 ms. Each test deletes its device at the end, because all tests share one window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The settings pages' own buttons and grids, used in the running main window as a user uses
    /// them: the NAT and port-forwarding rules, the LAN page's Edit against the gateway stand-in on
    /// 127.0.0.2, and the MRTU I/O grid.
    /// </summary>
    public class SettingsPagesTests : IClassFixture<MainWindowFixture>
    {
        private const string IP = "127.0.0.2";
        /// <summary>
        /// Comes from the class fixture, so every test in this class shares one main window; RunJob
        /// runs the delegate on that window's thread and returns its result.
        /// </summary>
        private readonly MainWindowHost window;

        public SettingsPagesTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void NatRuleIsAddedModifiedAndDeletedThroughThePageAndKeptInTheNatTableFile()
        {
            // After each button click the NAT file's rule lines are recorded, so the assertion
            // shows the file's contents after every step and not only at the end.
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S12R2));
                // The NAT table element is added under the device's network object; its tree key
                // selects the page that GetSelectedForm returns.
                TreeItem nat = cc.AddConverterChilds(device.GetNetworkObj().Elementkey, ElementType.NATTable);
                Form page = cc.GetSelectedForm(ElementType.NATTable, nat.key);
                page.Show();
                DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                // The file path is built from the device-ID part of the element key plus the NAT
                // table file name.
                string file = FireWallSettDBMgmnt.DIR_Device_FirewallSettings(KeyGenerator.GetDeviceID(device.Elementkey)) + FireWallSettDBMgmnt.FILENAME_NATTable;
                List<string> seen = new List<string>();
                foreach (string[] step in new[] { new[] { "Add Rule", "10.0.0.5", "192.168.1.5" }, new[] { "Add Rule", "10.0.0.7", "192.168.1.7" },
                    new[] { "Modify Rule", "10.0.0.5", "192.168.1.6" }, new[] { "Delete Rule" } })
                {
                    // Clearing first leaves exactly one row selected. On the first add the grid is
                    // empty, so nothing is selected.
                    grid.ClearSelection();
                    if (grid.Rows.Count > 0)
                        grid.Rows[step[0] == "Delete Rule" ? 1 : 0].Selected = true;
                    // Only Add and Modify steps carry values. Answer must start its timer before
                    // the click, because the rule dialog is modal and PerformClick does not return
                    // until the dialog closes.
                    if (step.Length > 1)
                        Answer(new Dictionary<string, string> { { NATRules.P_DestinationIP, step[1] }, { NATRules.P_TransDst, step[2] } });
                    // The button is found by its text among the buttons of the page's single
                    // FlowLayoutPanel; Single throws if the text is missing or appears twice.
                    page.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == step[0]).PerformClick();
                    // Only lines starting with "-A" are kept, so any other lines in the file stay
                    // out of the comparison. The kept lines are joined with "|".
                    seen.Add(string.Join("|", System.IO.File.ReadAllLines(file).Where(l => l.StartsWith("-A"))));
                }
                // The last entry is the grid's TransDst column once all steps have run: the one
                // remaining row, holding 192.168.1.6.
                seen.Add(string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[NATRules.P_TransDst].Value)));
                // Removes the device so later tests in the shared window do not see it.
                cc.DeleteElement(device.Elementkey);
                return seen.ToArray();
            });

            Assert.Equal(new[] {
                "-A PREROUTING -d 10.0.0.5 -j DNAT --to-destination 192.168.1.5",
                "-A PREROUTING -d 10.0.0.5 -j DNAT --to-destination 192.168.1.5|-A PREROUTING -d 10.0.0.7 -j DNAT --to-destination 192.168.1.7",
                "-A PREROUTING -d 10.0.0.7 -j DNAT --to-destination 192.168.1.7|-A PREROUTING -d 10.0.0.5 -j DNAT --to-destination 192.168.1.6",
                "-A PREROUTING -d 10.0.0.5 -j DNAT --to-destination 192.168.1.6",
                "192.168.1.6" }, shown);
        }

        [Fact]
        public void ModifiedPortForwardingRuleKeepingItsListenPortIsRewrittenInTheDatabase()
        {
            // Adds a rule with destination port 502, modifies it to 503, and checks that the
            // database still holds one row whose listen port is unchanged.
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC1911));
                // Finds the first port-forward table anywhere under the device, searching
                // depth-first.
                GenericObject table = Descendant(device, ElementType.PORTFORWARDTABLE);
                Form page = cc.GetSelectedForm(ElementType.PORTFORWARDTABLE, table.Elementkey);
                page.Show();
                List<string> seen = new List<string>();
                // No listen port is typed, so the rule keeps whatever the dialog fills in; the
                // expectation shows it as 4059.
                Answer(new Dictionary<string, string> { { "DESTPORT", "502" } });
                ((Button)page.Controls.Find("btnAddRule", true)[0]).PerformClick();
                DataGridView rules = (DataGridView)page.Controls.Find("dgvInterfaces", true)[0];
                // The modify acts on the selected row. The null value for STORETODCU makes Answer
                // record what that combo's editor shows, which becomes the first entry of seen.
                rules.Rows[0].Selected = true;
                // After the typed port, the combo cell beside it is edited as well.
                Answer(new Dictionary<string, string> { { "DESTPORT", "503" }, { "STORETODCU", null } }, seen);
                ((Button)page.Controls.Find("btnModifyRule", true)[0]).PerformClick();
                // The database sits in the device's port-forward folder, named by the device-ID
                // part of the key.
                string file = portForwardingDBMgmt.DIR_Device_PortForwardSettings(KeyGenerator.GetDeviceID(device.Elementkey)) + "PortForwardConfig.DB";
                using (var conn = new System.Data.SQLite.SQLiteConnection("Data source=" + file + ";Version=3;"))
                {
                    conn.Open();
                    // Every row is read as listenPort>destPort. A single "4059>503" row shows that
                    // the modify replaced the rule rather than adding a second one.
                    var read = new System.Data.SQLite.SQLiteCommand("select listenPort, destPort from socksTable", conn).ExecuteReader();
                    while (read.Read())
                        seen.Add(read.GetString(0) + ">" + read.GetString(1));
                }
                cc.DeleteElement(device.Elementkey);
                return seen.ToArray();
            });

            Assert.Equal(new[] { "STORETODCU:Enable", "4059>503" }, shown);
        }

        [Fact]
        public void LanPageEditConfiguresTheDeviceAtItsLanAddress()
        {
            // The GatewayDevice listens on IP with the given ports; the using block disposes it
            // even when the job throws.
            using (GatewayDevice device = new GatewayDevice(IP, 2500, 2501, 25683, 24712) { Model = "41" })
            {
                device.Start();
                string[] shown = window.RunJob(() =>
                {
                    ConfigurationController cc = ConfigurationController.Instance();
                    Converter conv = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S12R2));
                    // The device controller is looked up by the device-ID part of the converter's
                    // key.
                    var devCtrlr = cc.GetDeviceController(KeyGenerator.GetDeviceID(conv.Elementkey));
                    // The device's interfaces are read from it first, as IP Configuration does.
                    getLanSettings read = new getLanSettings(conv.Elementkey, devCtrlr);
                    // The read dialog connects to the address typed here.
                    read.Controls.Find("ipConnect", true)[0].Text = IP;
                    // The timer ticks on the UI thread and keeps firing while modal dialogs run
                    // their own message loops, so it can answer whatever the read and the Edit
                    // open.
                    Timer answer = new Timer { Interval = 100 };
                    bool saved = false;
                    int ticks = 0;
                    // One handler answers every dialog the flow may show: authentication, the LAN
                    // settings form and message boxes.
                    answer.Tick += (s, e) =>
                    {
                        // A form left open fails the job instead of hanging it.
                        if (++ticks > 300)
                            Application.OpenForms.OfType<fclsLanSettings>().ToList().ForEach(f => f.Close());
                        // ToList takes a snapshot, because answering a dialog can close forms
                        // while the loop is still running.
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        {
                            if (open is fclsAuthenticateRoute)
                            {
                                // The authentication dialog gets a user name and password, then OK
                                // is pressed.
                                open.Controls.Find("txtBxUserName", true)[0].Text = "admin";
                                open.Controls.Find("txtBxPassword", true)[0].Text = "secret";
                                ((Button)open.Controls.Find("btnOK", true)[0]).PerformClick();
                            }
                            else if (open is fclsLanSettings && !saved)
                            {
                                // The flag makes the gateway get typed and Save get pressed only
                                // once, even though the form stays open over several ticks.
                                saved = true;
                                open.Controls.Find("ipInt1Gateway", true)[0].Text = "127.0.0.254";
                                Button save = (Button)open.Controls.Find("btnSave", true)[0];
                                // BeginInvoke posts the click, so this tick handler returns first.
                                // The message boxes that Save opens are then answered by later
                                // ticks.
                                save.BeginInvoke((Action)save.PerformClick);
                            }
                            else if (open.GetType().Name.Contains("MessageBox"))
                            {
                                // The Yes button is matched with its mnemonic ampersand removed. A
                                // box without a Yes button is simply closed.
                                Button yes = open.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                                if (yes != null)
                                    yes.PerformClick();
                                else
                                    open.Close();
                            }
                        }
                    };
                    answer.Start();
                    // Calling the OK handler directly reads the device's interfaces; its dialogs
                    // are answered by the timer.
                    read.btnOk_Click(null, null);
                    GenericObject lan = conv.GetLanSettingsObj();
                    Form page = cc.GetSelectedForm(ElementType.LanSettings, lan.Elementkey);
                    page.Show();
                    // Edit opens the LAN settings form and returns only after that form has
                    // closed, which happens after the save or the timeout.
                    page.Controls.OfType<Button>().Single(b => b.Text == "Edit").PerformClick();
                    // Stopped before the results are read, so no further dialogs are answered.
                    answer.Stop();
                    // Reads the Gateway parameter of the LAN object's first child, which the save
                    // should have set.
                    string[] result = { ((Parameter)lan.ChildList[0].Parameters["Gateway"]).CellValue };
                    cc.DeleteElement(conv.Elementkey);
                    return result;
                });

                Assert.Equal(new[] { "127.0.0.254" }, shown);
                // Checks that the change reached the device itself and not only the project.
                Assert.Equal("127.0.0.254", device.Interfaces.Single(i => i.Name == "eth0").Gateway);
            }
        }

        [Fact]
        public void IpConfigurationForAnOtherDeviceChosenAfterATeamingDeviceAsksBeforeSettingTheAddress()
        {
            string shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                // Two devices are added: the one the form opens for, and one of the model this
                // test treats as a teaming device.
                Converter plain = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC211));
                Converter teaming = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC3000S12R2));
                // As IP Configuration opens it for a device that is not a teaming model.
                fclsLanSettings form = new fclsLanSettings(plain.Elementkey, ButtonID.VELDARIO_IPCONFIG);
                form.Show();
                ComboBox devices = (ComboBox)form.Controls.Find("cmbBxDevices", true)[0];
                // The teaming device is chosen first and the other-device entry after it; this
                // order is the case under test.
                devices.Text = ((Parameter)teaming.Parameters["Name"]).CellValue;
                devices.Text = Resource.otherdevice;
                ((ComboBox)form.Controls.Find("cmbBxDevModels", true)[0]).Text = modelVariantMap.getLatestConvName("SYNC221");
                form.Controls.Find("ipConnect", true)[0].Text = IP;
                string text;
                // AnswerMessageBox presses Save, captures the box's text and answers "No", so the
                // address is not set.
                DevicesTests.AnswerMessageBox(() => { ((Button)form.Controls.Find("btnSave", true)[0]).PerformClick(); return true; }, out text, "No");
                form.Close();
                cc.DeleteElement(teaming.Elementkey);
                cc.DeleteElement(plain.Elementkey);
                return text;
            });

            // The captured text begins with the caption, "Lan Settings: ".
            Assert.Equal("Lan Settings: " + Resource.thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue, shown);
        }

        [Fact]
        public void MrtuGridEditIsKeptOrRefusedAsTheChannelPopUpChecksIt()
        {
            string[] shown = window.RunJob(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                Converter device = cc.GetConverterObj(cc.AddConverter(ConverterList.SYNC1911));
                Form page = cc.GetSelectedForm(ElementType.MRTUConfiguration, Descendant(device, ElementType.MRTUConfiguration).Elementkey);
                page.Show();
                // The grid is the first control on the tab control's selected tab.
                DataGridView grid = (DataGridView)page.Controls.OfType<TabControl>().Single().SelectedTab.Controls[0];
                List<string> seen = new List<string>();
                // Every visible message box counts as a refusal and is closed; the entries land in
                // seen in the order they happen.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        seen.Add("refused");
                        open.Close();
                    }
                };
                answer.Start();
                // The grid needs focus for BeginEdit to create an editing control.
                grid.Focus();
                // Row 1 gets 20 and row 2 gets 9999. The expected "20/20", "refused", "8/8" means
                // 20 is kept, while 9999 is refused and the cell and parameter both keep their
                // earlier value.
                foreach (string[] edit in new[] { new[] { "1", "20" }, new[] { "2", "9999" } })
                {
                    grid.CurrentCell = grid.Rows[Convert.ToInt32(edit[0])].Cells["DBTIME"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = edit[1];
                    grid.EndEdit();
                    // Grid row r matches the object whose PNO is r+1, so row 1 is found through
                    // PNO "2".
                    GenericObject row = Descendants(device).First(o => o.Parameters.ContainsKey("DBTIME")
                        && ((Parameter)o.Parameters["PNO"]).XmlInnerText == (Convert.ToInt32(edit[0]) + 1).ToString());
                    // Records the stored parameter's text and the cell's value, joined by "/", so
                    // a mismatch between object and grid shows up.
                    seen.Add(((Parameter)row.Parameters["DBTIME"]).XmlInnerText + "/" + grid.CurrentCell.Value);
                }
                answer.Stop();
                // Hidden rather than closed before the device is deleted.
                page.Hide();
                cc.DeleteElement(device.Elementkey);
                return seen.ToArray();
            });

            Assert.Equal(new[] { "20/20", "refused", "8/8" }, shown);
        }

        /// <summary>
        /// Answers the next rule dialog once: types each value into its parameter's cell (a null
        /// value enters the combo cell and records what its editor shows) and presses OK.
        /// </summary>
        private static void Answer(Dictionary<string, string> values, List<string> seen = null)
        {
            // Must be called before the click that opens fclsAddPFRule. The timer keeps ticking
            // until a visible one of those dialogs appears.
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.OfType<fclsAddPFRule>().FirstOrDefault(f => f.Visible);
                if (open == null)
                    return;
                // Stopped at once, so the timer answers this one dialog and no later one.
                answer.Stop();
                DataGridView grid = (DataGridView)open.Controls.Find("dgvParameters", true)[0];
                grid.Focus();
                foreach (KeyValuePair<string, string> value in values)
                {
                    // The row is chosen by the key of the Parameter in its Tag; Single throws if
                    // the key is missing or duplicated.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Parameter)r.Tag).Key == value.Key).Cells["colValue"];
                    grid.BeginEdit(true);
                    // For a null value the edit is only begun and never ended, so seen must not be
                    // null when a null value is passed.
                    if (value.Value == null)
                    {
                        seen.Add(value.Key + ":" + (grid.EditingControl == null ? "no editor" : grid.EditingControl.Text));
                        continue;
                    }
                    grid.EditingControl.Text = value.Value;
                    grid.EndEdit();
                }
                Button ok = (Button)open.Controls.Find("btnOk", true)[0];
                // OK is posted rather than clicked at once, so this tick handler returns before
                // the dialog closes.
                ok.BeginInvoke((Action)ok.PerformClick);
            };
            answer.Start();
        }

        /// <summary>
        /// Depth-first, pre-order and lazy: each child is yielded before its own descendants.
        /// </summary>
        private static IEnumerable<GenericObject> Descendants(GenericObject parent)
        {
            foreach (GenericObject child in parent.ChildList)
            {
                yield return child;
                foreach (GenericObject grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        private static GenericObject Descendant(GenericObject parent, ElementType type)
        {
            // Returns null when no descendant has the type.
            return Descendants(parent).FirstOrDefault(o => o.ElementType == type);
        }
    }
}
