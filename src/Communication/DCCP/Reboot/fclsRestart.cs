/*
 * Lists every converter of the project in a grid and sends the form's button command to each
 * ticked one. Each row keeps its Converter in Tag for the model, and takes the address from its IP
 * cell. On OK the rows run one after another through fclsRestartConfigurator.RunOnDevice, and each
 * result lands in the Status column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP.Reboot
{
    /// <summary>
    /// The network form of restart, apply configuration and database delete: every device of the
    /// project (or the named ones) in a list, the command sent to each one ticked, its result in
    /// the last column.
    /// </summary>
    public class fclsRestart : Form
    {
        private readonly ButtonID buttonID;
        internal DataGridView dgvDevices;
        internal Button btnOK;
        internal Button btnClose;

        public fclsRestart(ButtonID buttonID) : this(buttonID, null) { }

        /// <param name="deviceNames">Only these devices are ticked; null ticks all.</param>
        public fclsRestart(ButtonID buttonID, List<string> deviceNames)
        {
            this.buttonID = buttonID;
            InitializeComponent();
            foreach (GenericObject obj in ConfigurationController.Instance().GetAllDevices())
            {
                Converter conv = obj as Converter;
                // Devices that are not converters get no row.
                if (conv == null) continue;
                string name = conv.displayName;
                // The values follow the column order: tick, name, IP address, and an empty status
                // that btnOK_Click fills in later.
                dgvDevices.Rows.Add(deviceNames == null || deviceNames.Contains(name), name, conv.GetLANIP(), string.Empty);
                dgvDevices.Rows[dgvDevices.Rows.Count - 1].Tag = conv;
            }
        }

        private void InitializeComponent()
        {
            dgvDevices = new DataGridView { Location = new Point(12, 12), Size = new Size(520, 220), AllowUserToAddRows = false, RowHeadersVisible = false };
            dgvDevices.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "", Width = 30 });
            dgvDevices.Columns.Add("Device", "Device");
            dgvDevices.Columns.Add("IPAddress", "IP address");
            dgvDevices.Columns.Add("Status", "Status");
            dgvDevices.Columns[3].Width = 200;
            btnOK = new Button { Text = "OK", Location = new Point(370, 240) };
            btnClose = new Button { Text = "Close", Location = new Point(455, 240), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { dgvDevices, btnOK, btnClose });
            Text = buttonID.ToString().Replace("VELDARIO_", "").Replace('_', ' ');
            ClientSize = new Size(545, 275);
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnClose;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvDevices.Rows)
            {
                // An untouched tick cell may hold null rather than false, so the type test skips
                // both cases.
                if (!(row.Cells[0].Value is bool) || !(bool)row.Cells[0].Value)
                    continue;
                Converter conv = (Converter)row.Tag;
                try
                {
                    // The IP is read from the grid cell, so an address edited in the grid is the
                    // one used; a failure here only marks this row, and the loop goes on to the
                    // next device.
                    bool ran = fclsRestartConfigurator.RunOnDevice(Convert.ToString(row.Cells[2].Value), conv.converterType,
                        (ctrl, consett) => ctrl.SendSimpleCommand(consett, buttonID));
                    // RunOnDevice returns false only when the user cancels the sign-in.
                    row.Cells[3].Value = ran ? "Done" : "Cancelled";
                }
                catch (Exception ex)
                {
                    row.Cells[3].Value = ex.Message;
                }
            }
        }
    }
}
