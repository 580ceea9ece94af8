/*
 * Tests that build settings forms straight from in-memory GenericObject trees, parameter tables
 * and lists, with no device or main window. They check which rows and columns the grids show and
 * what a button writes back. The static constructor fills the built-in protocol list once, as the
 * other settings tests do.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.FireWallSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface;
using EasyConnect.Configuration.VPNConfiguration;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    public class SettingsFormsTests
    {
        static SettingsFormsTests()
        {
            // The built-in protocol list, filled once by the protocol tests' type initializer
            // (the runtime runs it once), as the main window fills it at start; test classes
            // run side by side, so a second filler would race it.
            RuntimeHelpers.RunClassConstructor(typeof(ProtocolsTcpTests).TypeHandle);
        }

        /// <summary>
        /// Only the element key is set; parents and children are linked by the callers.
        /// </summary>
        private static GenericObject Element(string key)
        {
            return new GenericObject { Elementkey = key };
        }

        /// <summary>
        /// Single expects exactly one grid placed directly on the form.
        /// </summary>
        private static DataGridView Grid(Form form)
        {
            return form.Controls.OfType<DataGridView>().Single();
        }

        [Fact]
        public void NatPageListsEachRuleUnderTheFirewallInGridOrder()
        {
            GenericObject fireWall = Element("FireWall$Converter$SYNC$7$Device#7");
            GenericObject natTable = Element("NATTable$Converter$SYNC$7$Device#7");
            // Linked both ways, because the NAT page reaches the table through the firewall's
            // ChildList.
            natTable.Parent = fireWall;
            fireWall.ChildList.Add(natTable);
            // Constructing the rule with natTable adds it to that table; the row count goes from 1
            // to 2 after the second rule.
            NATRules rule = new NATRules(natTable);
            ((Parameter)rule.Parameters[NATRules.P_TransSrc]).CellValue = "192.0.2.1";

            DataGridView grid = Grid(tabNATRules.Instance("7", fireWall));
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal(new[] { "Source", "Source IP", "Translated Source", "Destination", "Destination IP", "Translated Destination" },
                grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).Take(6));
            Assert.Equal("192.0.2.1", grid.Rows[0].Cells[NATRules.P_TransSrc].Value);

            // A second rule with no values; only a fresh Instance shows both rows.
            new NATRules(natTable);
            Assert.Equal(2, Grid(tabNATRules.Instance("7", fireWall)).Rows.Count);
        }

        [Fact]
        public void LanPageShowsEveryInterfaceOfTheDevice()
        {
            GenericObject lan = Element("LanSettings$Converter$SYNC$8$Device#8");
            // Each LanInterface adds itself under lan in creation order, which gives the row order
            // asserted below.
            new LanInterface(lan, "eth0");
            new LanInterface(lan, "eth1");

            tabLanSettings page = tabLanSettings.Instance("8", lan, null, ConverterList.SYNC211);
            DataGridView grid = Grid(page);
            Assert.Equal(new[] { "eth0", "eth1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[LanInterface.P_Name].Value));
            // A row's Tag is the interface object itself, not a copy.
            Assert.Same(lan.ChildList[1], grid.Rows[1].Tag);
        }

        [Fact]
        public void VpnServerAddressesAreWrittenBackIntoTheDesignsList()
        {
            List<string> serverIPs = new List<string> { "192.0.2.1" };
            fclsAddMultipleIP form = new fclsAddMultipleIP(ref serverIPs);
            DataGridView grid = Grid(form);
            grid.Rows[0].Cells[0].Value = "192.0.2.2";
            grid.Rows.Add("198.51.100.7");

            form.Show();
            // Shown first so the click runs; it is the form's only button.
            form.Controls.OfType<Button>().Single().PerformClick();
            form.Close();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new[] { "192.0.2.2", "198.51.100.7" }, serverIPs);
        }

        [Fact]
        public void RfParameterListShowsReadValuesAndResets()
        {
            // RowColIndex sets the row order: PANID (0) comes before CHANNEL (1) whatever order
            // the Hashtable yields.
            Parameter channel = new Parameter { Key = "CHANNEL", HeaderText = "Channel", RowColIndex = 1, IsCellEnabled = true, CellValue = "11" };
            Parameter panId = new Parameter { Key = "PANID", HeaderText = "PAN ID", RowColIndex = 0, IsCellEnabled = true, CellValue = "1" };
            fclsSpecificParams form = new fclsSpecificParams("RFInterface$Converter$SYNC$9$Device#9", new Hashtable { { channel.Key, channel }, { panId.Key, panId } });

            Assert.Equal(new[] { "PAN ID", "Channel" }, form.dgvParameters.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            // Writes "15" into column 2 of the parameter's row, which is row 1 for CHANNEL.
            form.updateDGV(channel, "15");
            Assert.Equal("15", form.dgvParameters.Rows[1].Cells[2].Value);
            // Clears column 2 in every row to null.
            form.resetColumn(2);
            Assert.Null(form.dgvParameters.Rows[1].Cells[2].Value);
        }

        [Fact]
        public void DnsFormListsTheDevicesServersAndClearLeavesOnePlaceholder()
        {
            // As ShowDNSConfigForm opens it with the name servers read from the device.
            fclsDNSSettings form = new fclsDNSSettings(new List<string> { "192.0.2.53", "198.51.100.53" }, new List<string>(), ConverterList.SYNC211, "127.0.0.1");
            DataGridView v4 = (DataGridView)form.Controls.Find("dgvIPV4", true).Single();
            Assert.Equal(new[] { "192.0.2.53", "198.51.100.53" }, v4.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));

            form.Show();
            ((Button)form.Controls.Find("btnClear", true).Single()).PerformClick();
            Assert.Equal(new[] { "0.0.0.0" }, v4.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            form.Close();
        }
    }
}
