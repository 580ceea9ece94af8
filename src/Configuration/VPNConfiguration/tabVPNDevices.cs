/*
 * Shows a read-only table of the VPN design's devices, the server first and then each client. Each
 * row gives the VPN mode, VPN IP, private subnet and mask, read from the VPN object's parameters.
 * One form instance is shared through Instance. The constructor leaves the table empty, so
 * DisplayVPNDevices must be called to fill or refresh it. Edit passes control to
 * ConfigurationController.EditVPNDesign.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;

namespace EasyConnect.Configuration.VPNConfiguration
{
    /// <summary>
    /// The VPN design page: the server and each client of the design, with their VPN mode, VPN
    /// address and private subnet; Edit opens the VPN configuration of the design.
    /// </summary>
    public class tabVPNDevices : KryptonForm
    {
        /// <summary>
        /// The shared form; Instance creates a new one once this one is disposed.
        /// </summary>
        private static tabVPNDevices instance;
        private readonly DataGridView dgvDevices;

        /// <summary>
        /// Private, so Instance is the only way to get the form.
        /// </summary>
        private tabVPNDevices()
        {
            Text = "VPN Devices";
            FormBorderStyle = FormBorderStyle.None;
            dgvDevices = new KryptonDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            // Column names also serve as parameter keys: AddRow reads the last four columns by
            // these names from each VPN object's parameters, so a renamed column must keep its
            // key.
            dgvDevices.Columns.Add("Device", "Device");
            dgvDevices.Columns.Add("Role", "Role");
            dgvDevices.Columns.Add("VPNMode", "VPN Mode");
            dgvDevices.Columns.Add("VPNIP", "VPN IP");
            dgvDevices.Columns.Add("PRIVATESUBNET", "Private Subnet");
            dgvDevices.Columns.Add("PVTSUBNETMASK", "Subnet Mask");
            KryptonButton btnEdit = new KryptonButton { Text = "Edit", Dock = DockStyle.Bottom };
            btnEdit.Click += (sender, e) => ConfigurationController.Instance().EditVPNDesign();
            Controls.Add(dgvDevices);
            Controls.Add(btnEdit);
        }

        public static tabVPNDevices Instance()
        {
            // A closed form is disposed and cannot be shown again, so a new one is made.
            if (instance == null || instance.IsDisposed)
                instance = new tabVPNDevices();
            return instance;
        }

        public void DisplayVPNDevices()
        {
            // Cleared first, so repeated calls never duplicate rows, and a missing design leaves
            // an empty table.
            dgvDevices.Rows.Clear();
            VPNDesign vpnDes = ConfigurationController.Instance().GetVPNDesignObj();
            if (vpnDes == null)
                return;
            if (vpnDes.VpnServerObj != null)
                AddRow(vpnDes.VpnServerObj, "Server");
            foreach (VPNClient vpnClient in vpnDes.VpnClientList)
                AddRow(vpnClient, "Client");
        }

        private void AddRow(GenericObject vpnObj, string role)
        {
            // Rows.Add() returns the new row's index, which is used to fill its cells.
            int i = dgvDevices.Rows.Add();
            Converter converter = (Converter)vpnObj.GetParent(GlobalData.ElementType.Converter);
            // A VPN object with no converter parent shows an empty device name instead of failing.
            dgvDevices.Rows[i].Cells["Device"].Value = converter == null ? string.Empty : converter.Name;
            dgvDevices.Rows[i].Cells["Role"].Value = role;
            // These keys are both the grid's column names and the VPN object's parameter names.
            foreach (string key in new[] { "VPNMode", "VPNIP", "PRIVATESUBNET", "PVTSUBNETMASK" })
            {
                Parameter prm = (Parameter)vpnObj.Parameters[key];
                // A parameter the object lacks shows as an empty cell.
                dgvDevices.Rows[i].Cells[key].Value = prm == null ? string.Empty : prm.XmlInnerText;
            }
        }
    }
}
