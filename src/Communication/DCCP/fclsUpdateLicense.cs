/*
 * Sends one local file to a device. fclsFileToDevice holds the whole dialog: an IP box prefilled
 * with the last connected IP, a file box with a browse button, and an OK that checks the file and
 * sends it through RunOnDevice. The two subclasses only fix the title and the remote folder: the
 * licence folder for licences, /etc/ppp/ for PPP files. The settings parameter gets the IP before
 * the send and supplies the ID that DownloadFile receives.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    internal class UpdateLicenseSettingsParameter : CommnSettingsParameter
    {
        internal string LicenseFilePath = string.Empty;
    }

    internal class DownloadFileSettingsParameter : CommnSettingsParameter
    {
        internal string FilePath = string.Empty;
    }

    /// <summary>
    /// Sends one file to a device: the licence file (update licence) or a PPP file (update PPP
    /// files), under the device folder of that kind.
    /// </summary>
    internal class fclsFileToDevice : Form
    {
        /// <summary>
        /// DownloadFile is called on this controller, given by the caller, with the connection
        /// settings that RunOnDevice opened.
        /// </summary>
        protected readonly DCCPCommnController dccpCtrlr;
        protected readonly CommnSettingsParameter settingsParam;
        /// <summary>
        /// Used as a plain prefix, so it ends with '/'; for example, "/home/lite/license/" plus
        /// "site.lic" gives "/home/lite/license/site.lic".
        /// </summary>
        private readonly string remoteFolder;
        internal TextBox txtIPAddress;
        internal TextBox txtFile;
        internal Button btnBrowse;
        internal Button btnOK;

        protected fclsFileToDevice(DCCPCommnController ctrl, CommnSettingsParameter param, string title, string remoteFolder)
        {
            dccpCtrlr = ctrl;
            settingsParam = param;
            this.remoteFolder = remoteFolder;
            txtIPAddress = new TextBox { Location = new Point(100, 12), Width = 160, Text = EasyConnect.Properties.Settings.Default.LastConnectedIP };
            txtFile = new TextBox { Location = new Point(100, 42), Width = 220 };
            btnBrowse = new Button { Text = "...", Location = new Point(325, 40), Width = 30 };
            btnOK = new Button { Text = "OK", Location = new Point(280, 75) };
            btnBrowse.Click += (s, e) => { using (OpenFileDialog d = new OpenFileDialog()) if (d.ShowDialog() == DialogResult.OK) txtFile.Text = d.FileName; };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true }, txtIPAddress,
                new Label { Text = "File", Location = new Point(12, 45), AutoSize = true }, txtFile, btnBrowse, btnOK });
            Text = title;
            ClientSize = new Size(370, 110);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing or empty path is reported through the catch below as "Select a file.",
                // and the dialog stays open.
                if (!File.Exists(txtFile.Text))
                    throw new Exception("Select a file.");
                // The parameter carries the IP that was actually used, for the caller to read.
                settingsParam.IPAddress = txtIPAddress.Text;
                // The model is always NULL here, so the model setting of the connection is off for
                // both file kinds.
                fclsRestartConfigurator.RunOnDevice(txtIPAddress.Text, ConverterList.NULL,
                    (ctrl, consett) => dccpCtrlr.DownloadFile(consett, txtFile.Text, remoteFolder + Path.GetFileName(txtFile.Text), settingsParam.ID));
                MessageBox.Show(Text + ": done.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

    /// <summary>
    /// Licence files go to /home/lite/license/.
    /// </summary>
    internal class fclsUpdateLicense : fclsFileToDevice
    {
        internal fclsUpdateLicense(DCCPCommnController ctrl, UpdateLicenseSettingsParameter param)
            : base(ctrl, param, "Update licence", "/home/lite/license/") { }
    }

    /// <summary>
    /// PPP files go to /etc/ppp/.
    /// </summary>
    internal class fclsDownloadFile : fclsFileToDevice
    {
        internal fclsDownloadFile(DCCPCommnController ctrl, DownloadFileSettingsParameter param)
            : base(ctrl, param, "Update PPP files", "/etc/ppp/") { }
    }
}
