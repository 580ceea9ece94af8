using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.Communication.PDCDiagnostics {
    /// <summary>
    /// PDC diagnostics: reads the channels of the PDC at the given address and port, and the PMU
    /// list of the chosen channel. The device controller (null when opened without a device)
    /// gives the address of the device.
    /// </summary>
    class frmPDCDiagnostics : Form {
        private readonly DeviceController devCtrller;
        private PDCDiagnosticsMessage message;
        internal TextBox txtIPAddress;
        internal NumericUpDown numPort;
        internal Button btnConnect;
        internal ListBox lstChannels;
        internal DataGridView dgvPMU;

        public frmPDCDiagnostics(DeviceController devCtrller) {
            this.devCtrller = devCtrller;
            txtIPAddress = new TextBox { Location = new Point(80, 12), Width = 140 };
            numPort = new NumericUpDown { Location = new Point(270, 12), Width = 80, Minimum = 1, Maximum = 65535, Value = 4712 };
            btnConnect = new Button { Text = "Connect", Location = new Point(360, 10) };
            lstChannels = new ListBox { Location = new Point(12, 45), Size = new Size(120, 250) };
            dgvPMU = new DataGridView { Location = new Point(140, 45), Size = new Size(500, 250), ReadOnly = true, AllowUserToAddRows = false };
            foreach (string col in new[] { "Channel", "PMU", "Communication", "Delayed frames %", "Status", "Stream status" })
                dgvPMU.Columns.Add(col, col);
            btnConnect.Click += btnConnect_Click;
            lstChannels.SelectedIndexChanged += lstChannels_SelectedIndexChanged;
            Controls.AddRange(new Control[] { new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true }, txtIPAddress,
                new Label { Text = "Port", Location = new Point(230, 15), AutoSize = true }, numPort, btnConnect, lstChannels, dgvPMU });
            Text = "PDC diagnostics";
            ClientSize = new Size(655, 310);
            StartPosition = FormStartPosition.CenterParent;
            if (devCtrller != null && devCtrller.ConverterObj != null)
                txtIPAddress.Text = devCtrller.ConverterObj.GetLANIP();
        }

        private void btnConnect_Click(object sender, EventArgs e) {
            try {
                GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                message = new PDCDiagnosticsMessage(IPAddress.Parse(txtIPAddress.Text), (int)numPort.Value);
                DatabaseDetails dbDetails;
                List<channelDetails> channels = message.GetAllChannels(out dbDetails);
                lstChannels.Items.Clear();
                foreach (channelDetails ch in channels)
                    lstChannels.Items.Add(ch);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            } finally {
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
            }
        }

        private void lstChannels_SelectedIndexChanged(object sender, EventArgs e) {
            channelDetails channel = lstChannels.SelectedItem as channelDetails;
            if (channel == null || message == null)
                return;
            try {
                List<OutputDetails> outputs;
                dgvPMU.Rows.Clear();
                foreach (PMUDetails pmu in message.GetPMUList(channel, out outputs))
                    dgvPMU.Rows.Add(pmu.ChannelID, pmu.PmuID, pmu.CommnStatus, pmu.DelayedFramesPerc, pmu.Status, pmu.StreamStatus);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
