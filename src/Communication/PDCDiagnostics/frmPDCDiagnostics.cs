/*
 * Queries a PDC over the network and shows what it reports. Connect parses the typed address,
 * creates the shared message object, fills the channel list and the database line, and only then
 * enables the statistics button. Selecting a channel replaces the grid with that channel's PMUs
 * and lists its output streams. Double-clicking a PDC row inserts the PMUs under it directly below
 * that row. Every other handler depends on message, which stays null until Connect gets as far as
 * creating it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.Communication.PDCDiagnostics {
    /// <summary>
    /// PDC diagnostics: reads the channels and database settings of the PDC at the given address
    /// and port, the PMU list and output streams of the chosen channel, the PMUs under a PDC row
    /// (double-click) and the system statistics. The device controller (null when opened without
    /// a device) gives the address of the device.
    /// </summary>
    class frmPDCDiagnostics : Form {
        /// <summary>
        /// May be null; it is read only once, in the constructor, to prefill the address.
        /// </summary>
        private readonly DeviceController devCtrller;
        /// <summary>
        /// Created by each Connect and used by every later query, so a reconnect switches all views
        /// to the new address and port.
        /// </summary>
        private PDCDiagnosticsMessage message;
        internal TextBox txtIPAddress;
        internal NumericUpDown numPort;
        internal Button btnConnect;
        internal ListBox lstChannels;
        internal DataGridView dgvPMU;
        internal Button btnStatistics;
        internal Label lblDatabase, lblOutputs;
        internal ListBox lstStatistics;
        /// <summary>
        /// PDC rows already expanded in the current grid, so a second double-click on the same row
        /// does not insert its PMUs again.
        /// </summary>
        private readonly HashSet<PMUDetails> expanded = new HashSet<PMUDetails>();

        public frmPDCDiagnostics(DeviceController devCtrller) {
            this.devCtrller = devCtrller;
            txtIPAddress = new TextBox { Location = new Point(80, 12), Width = 140 };
            // The port range 1 to 65535 keeps the cast to int in Connect within the valid TCP port
            // range.
            numPort = new NumericUpDown { Location = new Point(270, 12), Width = 80, Minimum = 1, Maximum = 65535, Value = 4712 };
            btnConnect = new Button { Text = "Connect", Location = new Point(360, 10) };
            btnStatistics = new Button { Text = "System statistics", Location = new Point(445, 10), Width = 120, Enabled = false };
            lblDatabase = new Label { Location = new Point(12, 45), AutoSize = true };
            lblOutputs = new Label { Location = new Point(12, 68), AutoSize = true };
            lstChannels = new ListBox { Location = new Point(12, 95), Size = new Size(120, 300) };
            // Read-only, with no new-row line, so every grid row is one that addRow inserted and
            // tagged.
            dgvPMU = new DataGridView { Location = new Point(140, 95), Size = new Size(1050, 300), ReadOnly = true, AllowUserToAddRows = false,
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells };
            // Wrapping together with AllCells row sizing lets multi-line values such as the frame
            // statistics show in full.
            dgvPMU.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            foreach (string col in new[] { "Channel", "PMU", "Communication", "Delayed frames %", "Status", "Stream status",
                "Last report time", "Frame statistics", "Latency", "Frame rate", "Errors" })
                dgvPMU.Columns.Add(col, col);
            lstStatistics = new ListBox { Location = new Point(12, 405), Size = new Size(1178, 120) };
            btnConnect.Click += btnConnect_Click;
            btnStatistics.Click += btnStatistics_Click;
            lstChannels.SelectedIndexChanged += lstChannels_SelectedIndexChanged;
            dgvPMU.CellDoubleClick += dgvPMU_CellDoubleClick;
            Controls.AddRange(new Control[] { new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true }, txtIPAddress,
                new Label { Text = "Port", Location = new Point(230, 15), AutoSize = true }, numPort, btnConnect, btnStatistics,
                lblDatabase, lblOutputs, lstChannels, dgvPMU, lstStatistics });
            Text = "PDC diagnostics";
            ClientSize = new Size(1200, 535);
            StartPosition = FormStartPosition.CenterParent;
            // Prefills the address from the device's LAN IP when a device with a converter is
            // given; otherwise the box starts empty.
            if (devCtrller != null && devCtrller.ConverterObj != null)
                txtIPAddress.Text = devCtrller.ConverterObj.GetLANIP();
        }

        private void btnConnect_Click(object sender, EventArgs e) {
            try {
                // The progress bar is closed in the finally block, so it also goes away when
                // parsing or the query throws.
                GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                lstChannels.Items.Clear();
                dgvPMU.Rows.Clear();
                lstStatistics.Items.Clear();
                // Old results are cleared before the query, so a failed connect leaves empty views
                // rather than data from the previous PDC.
                lblDatabase.Text = lblOutputs.Text = string.Empty;
                btnStatistics.Enabled = false;
                // IPAddress.Parse throws a FormatException on text that is not an address, and the
                // catch below shows it as a message.
                message = new PDCDiagnosticsMessage(IPAddress.Parse(txtIPAddress.Text), (int)numPort.Value);
                DatabaseDetails dbDetails;
                List<channelDetails> channels = message.GetAllChannels(out dbDetails);
                foreach (channelDetails ch in channels)
                    lstChannels.Items.Add(ch);
                lblDatabase.Text = "ID code format: " + dbDetails.IDCodeFormat + "    NTP timestamp: " + dbDetails.ntpTimestamp
                    + "    Time quality limit: " + dbDetails.TimeQualitylimit + "    Time quality error threshold: " + dbDetails.TimeQualityErrorThreshold;
                // Reached only if the channel query succeeded, so statistics can be asked for only
                // after a working connect.
                btnStatistics.Enabled = true;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            } finally {
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
            }
        }

        private void lstChannels_SelectedIndexChanged(object sender, EventArgs e) {
            // Clearing the channel list can raise this event with no selection; the null checks
            // also cover a selection made before any connect.
            channelDetails channel = lstChannels.SelectedItem as channelDetails;
            if (channel == null || message == null)
                return;
            try {
                List<OutputDetails> outputs;
                dgvPMU.Rows.Clear();
                // The rows are replaced, so the record of which PDC rows were expanded no longer
                // applies.
                expanded.Clear();
                // Each PMU is appended at the current row count, which keeps the order in which
                // the message returns them.
                foreach (PMUDetails pmu in message.GetPMUList(channel, out outputs))
                    addRow(dgvPMU.Rows.Count, pmu);
                // string.Join writes each output using its ToString.
                lblOutputs.Text = "Output streams: " + string.Join(", ", outputs);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void addRow(int index, PMUDetails pmu) {
            // The values are passed in the same order as the grid columns were added in the
            // constructor.
            dgvPMU.Rows.Insert(index, pmu.ChannelID, pmu.PmuID, pmu.CommnStatus, pmu.DelayedFramesPerc, pmu.Status, pmu.StreamStatus,
                pmu.lastReportTime, pmu.frameStatistics, pmu.Latency, pmu.actualFrameRate, pmu.Errors);
            // The double-click handler finds the PMUDetails of a row through its Tag.
            dgvPMU.Rows[index].Tag = pmu;
            dgvPMU.AutoResizeRow(index);
        }

        /// <summary>A double-click on a PDC row lists the PMUs of that PDC below it (once).</summary>
        private void dgvPMU_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A RowIndex below zero is the column header, which has no PMU.
            PMUDetails pdc = e.RowIndex < 0 ? null : dgvPMU.Rows[e.RowIndex].Tag as PMUDetails;
            // HashSet.Add returns false for a PDC that is already expanded, so each PDC row
            // expands only once per channel view.
            if (pdc == null || !pdc.IsPDC || !expanded.Add(pdc))
                return;
            try {
                // Pre-increment places the first PMU right below the PDC row; for example, with
                // the PDC at row 2 and three PMUs, they go to rows 3, 4 and 5, and the old row 3
                // moves to row 6.
                int index = e.RowIndex;
                foreach (PMUDetails pmu in message.GetPMUList(pdc))
                    addRow(++index, pmu);
            } catch (Exception ex) {
                // Forgetting the PDC lets a later double-click try again; any rows inserted before
                // the failure stay in the grid.
                expanded.Remove(pdc);
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows the system statistics in the order of the list: version, up time, output count
        /// and each output's processing time, input count, then name, batch and last processing
        /// time of each input. A lone "NA" (a reply of another type) is shown as it is.
        /// </summary>
        private void btnStatistics_Click(object sender, EventArgs e) {
            lstStatistics.Items.Clear();
            try {
                List<string> d = message.getSystemDetails();
                // Fewer than three items cannot hold version, up time and output count, so the
                // reply is listed as it came.
                if (d.Count < 3) {
                    lstStatistics.Items.AddRange(d.ToArray());
                    return;
                }
                lstStatistics.Items.Add("Version: " + d[0]);
                lstStatistics.Items.Add("Up time: " + d[1]);
                lstStatistics.Items.Add("Outputs: " + d[2]);
                int i = 3;
                // The loop stops at the output count or at the end of the data, whichever comes
                // first; a count that is not an integer makes int.Parse throw, which the catch
                // shows. For example, [v, u, "2", t1, t2, "1", n, b, l] gives two output lines,
                // then "Inputs: 1", then one input line.
                for (int output = 1; output <= int.Parse(d[2]) && i < d.Count; output++)
                    lstStatistics.Items.Add("Output " + output + " processing time: " + d[i++]);
                if (i < d.Count)
                    lstStatistics.Items.Add("Inputs: " + d[i++]);
                // Inputs are read in groups of three; an incomplete group at the end is not shown.
                for (; i + 2 < d.Count; i += 3)
                    lstStatistics.Items.Add("Input " + d[i] + ": batch processing time " + d[i + 1] + ", last processing time " + d[i + 2]);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
