/*
 * Connects the PDC diagnostics form to a GatewayDevice serving PDC diagnostics on a free loopback
 * TCP port, then checks what the form shows. On connect it shows the channels and database
 * settings; for a chosen channel, the PMU grid; after a double-click, the units of a PDC; and on
 * request, the system statistics.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EasyConnect.Communication.PDCDiagnostics;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    public class CommunicationPdcDiagnosticsTests
    {
        /// <summary>
        /// Port 0 lets the system choose a free TCP port, which is read, then released for the
        /// device to bind.
        /// </summary>
        private static int freePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Reads the named column of every row; its cells must hold strings or null.
        /// </summary>
        private static string[] column(DataGridView grid, string name)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[name].Value).ToArray();
        }

        [Fact]
        public void PdcDiagnosticsShowsTheChannelsPmusUnitsOfAPdcAndSystemStatistics()
        {
            int pdcPort = freePort();
            // Only the last port is the PDC port the form connects to.
            using (var device = new GatewayDevice("127.0.0.1", freePort(), freePort(), freePort(), pdcPort))
            using (var form = new frmPDCDiagnostics(null))
            {
                device.Start();
                form.Show();
                form.txtIPAddress.Text = "127.0.0.1";
                form.numPort.Value = pdcPort;
                form.btnConnect.PerformClick();
                Assert.Equal(new[] { "1", "2" }, form.lstChannels.Items.Cast<object>().Select(c => c.ToString()));
                Assert.Equal("ID code format: 1    NTP timestamp: 0    Time quality limit: 10    Time quality error threshold: 5", form.lblDatabase.Text);

                form.lstChannels.SelectedIndex = 0;
                Assert.Equal("Output streams: 1", form.lblOutputs.Text);
                Assert.Equal(new[] { "11", "12" }, column(form.dgvPMU, "PMU"));
                Assert.Equal(new[] { "NA", "NA" }, column(form.dgvPMU, "Last report time"));
                Assert.Equal(new[] { "NA", "NA" }, column(form.dgvPMU, "Frame rate"));

                // As a double-click on the first row (PMU 11, a PDC) reaches it through the grid.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form.dgvPMU, new object[] { new DataGridViewCellEventArgs(1, 0) });
                // Rows 111 and 112, the PDC's own units, are inserted right after PMU 11 and
                // before 12.
                Assert.Equal(new[] { "11", "111", "112", "12" }, column(form.dgvPMU, "PMU"));

                form.btnStatistics.PerformClick();
                string[] lines = form.lstStatistics.Items.Cast<string>().ToArray();
                Assert.Equal(new[] { "Version: 310", "Outputs: 1", "Inputs: 3" }, new[] { lines[0], lines[2], lines[4] });
                Assert.StartsWith("Up time: ", lines[1]);
                Assert.StartsWith("Output 1 processing time: ", lines[3]);
                // Each line from index 5 describes one input. The regular expression takes the
                // input's name, and any other line layout yields an empty name.
                Assert.Equal(new[] { "PMU11", "PMU12", "PMU21" }, lines.Skip(5).Select(l => Regex.Match(l, "^Input (\\w+): batch processing time \\S+, last processing time \\S+$").Groups[1].Value));
            }
        }
    }
}
