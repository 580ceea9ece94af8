/*
 * Lets the user pick four certificate files and passes their paths to
 * VPNSettingsDBMgmt.ImportCertFiles, together with the device ID from KeyGenerator.GetDeviceID and
 * the device name. The rows are built from fileLabels, and the paths reach the import in that same
 * order. So the order of fileLabels must match the order that ImportCertFiles takes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.VPNConfiguration
{
    /// <summary>
    /// Imports a device's VPN certificate files: the CA certificate, the device certificate, the
    /// device key and the DH parameters, in the order VPNSettingsDBMgmt.ImportCertFiles takes them.
    /// </summary>
    public class fclsVPNImportCerts : Form
    {
        /// <summary>
        /// The order matters: the label at index i names the i-th path passed to ImportCertFiles.
        /// </summary>
        private static readonly string[] fileLabels = { "CA certificate", "Device certificate", "Device key", "DH parameters" };
        private readonly Converter converter;
        /// <summary>
        /// One text box per label, at the same index.
        /// </summary>
        private readonly TextBox[] txtFiles = new TextBox[fileLabels.Length];

        public fclsVPNImportCerts(Converter conv)
        {
            converter = conv;
            Text = "Import VPN Certificates";
            StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoSize = true };
            for (int i = 0; i < fileLabels.Length; i++)
            {
                txtFiles[i] = new TextBox { Width = 300 };
                // Copied into a local so that each browse lambda fills its own row's box;
                // capturing i instead would see i as 4 after the loop and index past the array.
                TextBox target = txtFiles[i];
                Button btnBrowse = new Button { Text = "..." };
                // Cancelling the file dialog leaves the box as it was.
                btnBrowse.Click += (sender, e) =>
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                        if (dlg.ShowDialog() == DialogResult.OK)
                            target.Text = dlg.FileName;
                };
                layout.Controls.Add(new Label { Text = fileLabels[i], AutoSize = true }, 0, i);
                layout.Controls.Add(txtFiles[i], 1, i);
                layout.Controls.Add(btnBrowse, 2, i);
            }
            Button btnImport = new Button { Text = "Import", Dock = DockStyle.Bottom };
            btnImport.Click += btnImport_Click;
            Controls.Add(layout);
            Controls.Add(btnImport);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // A device without a VPN server or client has nothing to attach the certificates to,
            // so the import stops with a message.
            GenericObject vpnObj = converter.GetVPNServerOrClientSettings();
            if (vpnObj == null)
            {
                MessageBox.Show("The device has no VPN server or client.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            List<string> paths = new List<string>();
            // The paths go in as typed, empty ones included; this form does not check that the
            // files exist.
            foreach (TextBox txt in txtFiles)
                paths.Add(txt.Text);
            // The device name is the text of the converter's Name parameter.
            string devName = ((Parameter)converter.Parameters["Name"]).XmlInnerText;
            VPNSettingsDBMgmt.ImportCertFiles(paths, KeyGenerator.GetDeviceID(converter.Elementkey), devName, vpnObj);
            // Reached only when ImportCertFiles returns; an exception from it goes up to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
