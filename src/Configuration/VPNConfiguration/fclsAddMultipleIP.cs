/*
 * Lets the user edit a list of server IP addresses in a grid, one address per row. The list passed
 * in by the caller is the one changed. OK gathers the non-empty rows and checks each with
 * GeneralValidation.isValidIPAddress, and only when all of them pass does it replace the list's
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.VPNConfiguration
{
    /// <summary>
    /// Edits the list of VPN server addresses in place: one address a row; OK checks each address
    /// and writes the rows back into the caller's list.
    /// </summary>
    public class fclsAddMultipleIP : Form
    {
        /// <summary>
        /// The same list object as the caller's, so Clear and AddRange in btnOk_Click change the
        /// caller's list.
        /// </summary>
        private readonly List<string> ipList;
        private readonly DataGridView dgvIPs;

        public fclsAddMultipleIP(ref List<string> serverIPs)
        {
            ipList = serverIPs;
            Text = "Server IP Addresses";
            StartPosition = FormStartPosition.CenterParent;
            dgvIPs = new DataGridView { Dock = DockStyle.Fill, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvIPs.Columns.Add("IP", "IP Address");
            foreach (string ip in ipList)
                dgvIPs.Rows.Add(ip);
            Button btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom };
            btnOk.Click += btnOk_Click;
            Controls.Add(dgvIPs);
            Controls.Add(btnOk);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> entered = new List<string>();
            // The grid lets the user add rows, so its last row is the empty new row, which is
            // skipped below.
            foreach (DataGridViewRow row in dgvIPs.Rows)
            {
                string ip = Convert.ToString(row.Cells[0].Value);
                // Blank rows are dropped rather than rejected; Convert.ToString of a null cell
                // value gives an empty string.
                if (row.IsNewRow || string.IsNullOrEmpty(ip))
                    continue;
                // A single invalid address stops the whole save and leaves the caller's list
                // unchanged.
                if (!GeneralValidation.isValidIPAddress(ip))
                {
                    MessageBox.Show("Enter a valid IP address: " + ip, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                entered.Add(ip);
            }
            ipList.Clear();
            ipList.AddRange(entered);
            DialogResult = DialogResult.OK;
        }
    }
}
