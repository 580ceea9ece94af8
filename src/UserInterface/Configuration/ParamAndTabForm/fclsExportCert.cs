/*
 * Lets the user pick a folder and hands it to the certificate's ExportCertFiles, along with the
 * file name, device id and device name given to the constructor. The dialog closes with OK only
 * after that call returns.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    /// <summary>
    /// Exports the external certificate files of one channel and node (CA, certificate, private
    /// key and DH parameters) to a folder that the user picks.
    /// </summary>
    public class fclsExportCert : Form
    {
        private string protocolName;
        /// <summary>
        /// The certificate whose files are written; fileName, devID and deviceName are passed along
        /// with it unchanged.
        /// </summary>
        private Certificate certificate;
        private string fileName;
        private string channelNo;
        private string statnNo;
        private string devID;
        private string deviceName;

        private Label lblFolder;
        private TextBox txtFolder;
        private Button btnBrowse;
        private Button btnExport;
        private Button btnCancel;
        private FolderBrowserDialog folderDialog;

        public fclsExportCert(string protocol, Certificate cert, string filename, string channelNum, string stationNum, string devid, string devName)
        {
            // The controls are built first; the title set after them uses the protocol passed in.
            InitializeComponent();
            protocolName = protocol;
            certificate = cert;
            fileName = filename;
            channelNo = channelNum;
            statnNo = stationNum;
            devID = devid;
            deviceName = devName;
            this.Text = "Export Certificates : " + protocolName;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Cancelling the folder dialog leaves any typed path unchanged.
            if (folderDialog.ShowDialog() == DialogResult.OK)
                txtFolder.Text = folderDialog.SelectedPath;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty or mistyped path fails this test too, so nothing is exported and the
                // dialog stays open.
                if (!Directory.Exists(txtFolder.Text))
                {
                    MessageBox.Show("Please select the folder to export to.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                certificate.ExportCertFiles(txtFolder.Text, fileName, devID, deviceName);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors from the export are shown as a warning, and the user can pick another
                // folder or cancel.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblFolder = new Label();
            this.txtFolder = new TextBox();
            this.btnBrowse = new Button();
            this.btnExport = new Button();
            this.btnCancel = new Button();
            this.folderDialog = new FolderBrowserDialog();
            this.SuspendLayout();

            this.lblFolder.Text = "Export To";
            this.lblFolder.Location = new System.Drawing.Point(12, 15);
            this.lblFolder.Size = new System.Drawing.Size(70, 20);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Location = new System.Drawing.Point(85, 12);
            this.txtFolder.Size = new System.Drawing.Size(250, 20);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new System.Drawing.Point(340, 11);
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.Location = new System.Drawing.Point(214, 46);
            this.btnExport.Size = new System.Drawing.Size(75, 25);
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(295, 46);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnExport;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 83);
            this.Controls.AddRange(new Control[] { this.lblFolder, this.txtFolder, this.btnBrowse, this.btnExport, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "fclsExportCert";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
