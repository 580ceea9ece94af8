/*
 * Lists the devices of a VPN design as checked items, the server first and then the clients. On
 * Download it opens the download dialog for each checked device in turn. Each entry is the
 * Converter found as the VPN object's parent, and a VPN object with no such parent is left out.
 */
using System;
using System.Windows.Forms;
using EasyConnect.Communication.DCCP;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;

namespace EasyConnect.Configuration.VPNConfiguration
{
    /// <summary>
    /// Downloads a VPN design: lists the server and client devices of the design, and opens the
    /// device download dialog for each checked one.
    /// </summary>
    public class fclsDownloadVPNDesign : Form
    {
        private readonly CheckedListBox lstDevices;

        public fclsDownloadVPNDesign(VPNDesign vpnDes)
        {
            Text = "Download VPN Design";
            StartPosition = FormStartPosition.CenterParent;
            lstDevices = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            // A design may have no server; then only the clients are listed.
            if (vpnDes.VpnServerObj != null)
                AddDevice(vpnDes.VpnServerObj);
            foreach (VPNClient vpnClient in vpnDes.VpnClientList)
                AddDevice(vpnClient);
            Button btnDownload = new Button { Text = "Download", Dock = DockStyle.Bottom };
            btnDownload.Click += btnDownload_Click;
            Controls.Add(lstDevices);
            Controls.Add(btnDownload);
        }

        private void AddDevice(GenericObject vpnObj)
        {
            Converter converter = (Converter)vpnObj.GetParent(GlobalData.ElementType.Converter);
            // A null parent means there is no device to download to, so the object is not listed.
            if (converter != null)
                lstDevices.Items.Add(new DeviceItem(converter), true);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks, so the download dialogs open one after another in list order.
            foreach (DeviceItem item in lstDevices.CheckedItems)
                new fclsDownloadFiles(item.Device.Elementkey).ShowDialog();
            // Closes with OK once the last dialog is closed, whatever each download did.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Wraps a converter so the list box shows its Name through ToString, while CheckedItems
        /// still gives back the device.
        /// </summary>
        private class DeviceItem
        {
            public readonly Converter Device;
            public DeviceItem(Converter device) { Device = device; }
            public override string ToString() { return Device.Name; }
        }
    }
}
