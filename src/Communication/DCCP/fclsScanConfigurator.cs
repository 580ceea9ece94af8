/*
 * Shows the interfaces found by a scan in a list, through one shared form that Instance reuses or
 * recreates after it has been disposed. Instance and FillInterfaceDetails only replace the scan
 * result; initScanItemList must be called to redraw the rows. Choosing a row gathers that device's
 * interfaces and opens fclsIPConfigurator on them as a modal child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// Lists the interfaces that a scan found; a double click (or Configure) opens the IP
    /// configuration dialog on the interfaces of that device.
    /// </summary>
    internal class fclsScanConfigurator : Form
    {
        /// <summary>
        /// Shared across calls; a closed and disposed form is replaced on the next Instance call.
        /// </summary>
        private static fclsScanConfigurator instance;
        private readonly CommnSettingsController commnSettingsCtrl;
        private ScanResultParameter scanResult;
        internal ListView lstVwScan;
        internal Button btnConfigure;

        internal static fclsScanConfigurator Instance(CommnSettingsController ctrl, ScanResultParameter result)
        {
            if (instance == null || instance.IsDisposed)
                instance = new fclsScanConfigurator(ctrl);
            // The result is swapped even on an existing form, but the rows shown stay the same
            // until initScanItemList runs.
            instance.scanResult = result;
            return instance;
        }

        private fclsScanConfigurator(CommnSettingsController ctrl)
        {
            commnSettingsCtrl = ctrl;
            lstVwScan = new ListView { Location = new Point(12, 12), Size = new Size(600, 250), View = View.Details, FullRowSelect = true, MultiSelect = false };
            foreach (string col in new[] { "Model", "Interface", "IP address", "Net mask", "Gateway", "MAC address", "Hot standby" })
                lstVwScan.Columns.Add(col, 85);
            btnConfigure = new Button { Text = "Configure IP", Location = new Point(512, 270), Width = 100 };
            btnConfigure.Click += (s, e) => configureSelected();
            lstVwScan.DoubleClick += (s, e) => configureSelected();
            Controls.AddRange(new Control[] { lstVwScan, btnConfigure });
            Text = "Scan";
            ClientSize = new Size(625, 305);
            StartPosition = FormStartPosition.CenterParent;
        }

        internal void FillInterfaceDetails(ScanResultParameter result)
        {
            scanResult = result;
        }

        /// <summary>
        /// Needs a scan result to have been set, and each row keeps its InterfaceProperties in Tag
        /// for configureSelected.
        /// </summary>
        internal void initScanItemList()
        {
            lstVwScan.Items.Clear();
            foreach (InterfaceProperties intf in scanResult.Interfaces)
            {
                // The cells follow the column order, with the interface Status shown under Hot
                // standby.
                ListViewItem item = new ListViewItem(new[] { intf.ModelName, intf.InterfaceName, intf.IPAddress, intf.NetMask, intf.Gateway, intf.MacAddress, intf.Status });
                item.Tag = intf;
                lstVwScan.Items.Add(item);
            }
        }

        /// <summary>The interfaces of one device are those that share its model and first MAC bytes.</summary>
        private void configureSelected()
        {
            // Does nothing when no row is selected, which can happen on a double click over empty
            // space.
            if (lstVwScan.SelectedItems.Count == 0)
                return;
            InterfaceProperties selected = (InterfaceProperties)lstVwScan.SelectedItems[0].Tag;
            // Interfaces match when the model is the same and the first eight MAC characters
            // agree; for example, "00:1A:2B:3C:4D:5E" and "00:1A:2B:9F:00:01" share "00:1A:2B". A
            // MAC shorter than eight characters makes Substring throw.
            List<InterfaceProperties> device = scanResult.Interfaces.FindAll(i => i.ModelName == selected.ModelName
                && i.MacAddress.Substring(0, 8) == selected.MacAddress.Substring(0, 8));
            // The selected interface's name tells the IP dialog which interface to start on.
            new fclsIPConfigurator(commnSettingsCtrl, device, selected.InterfaceName).ShowDialog(this);
        }
    }
}
