/*
 * Lets the user pick a file with a browse dialog, accepts it only if it exists and the station's
 * validatePDCConfigFile check passes, and then copies it into the station's FileDir. The Retrieve
 * button runs Retrieve and closes the dialog with OK only when it returns true. An exception is
 * shown as a message and leaves the dialog open. Callers read RetreivedFile after an OK result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118
{
    /// <summary>
    /// Brings a PDC configuration file to a C37.118 master station: the chosen file must be a PDC
    /// configuration (PDC_CONFIGURATION with its PMU and GENERAL parts); it is copied into the
    /// station's protocol folder, and RetreivedFile names the copy.
    /// </summary>
    public class fclsRetrieveC37118Profile : Form
    {
        private ProtocolConfigCtrlr protocolConfigCtrl;
        private C37118MasterStation station;
        private string retreivedFile = string.Empty;

        private Label lblFileName;
        private TextBox txtBxFileName;
        private Button btnBrowse;
        private Button btnRetrieve;
        private Button btnCancel;

        public fclsRetrieveC37118Profile(ProtocolConfigCtrlr protocolConfigCtrl, C37118MasterStation station)
        {
            this.protocolConfigCtrl = protocolConfigCtrl;
            this.station = station;
            InitializeComponent();
        }

        /// <summary>
        /// The local path of the copied file; empty unless a retrieval finished.
        /// </summary>
        public string RetreivedFile
        {
            get { return retreivedFile; }
        }

        /// <summary>
        /// The file to bring in.
        /// </summary>
        public string SourceFile
        {
            get { return txtBxFileName.Text; }
            set { txtBxFileName.Text = value; }
        }

        /// <summary>
        /// Checks and copies the source file; false, with a message, when it is not a PDC
        /// configuration.
        /// </summary>
        public bool Retrieve()
        {
            string source = txtBxFileName.Text;
            // An empty path and a missing file give the same warning, and the station's check only
            // ever receives a path that exists.
            if (string.IsNullOrEmpty(source) || !File.Exists(source))
            {
                MessageBox.Show(Resource.enteravalidfilename, Resource.filename, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (!station.validatePDCConfigFile(source))
            {
                MessageBox.Show(Resource.enteravalidfilename, Resource.filename, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // CreateDirectory does nothing when the folder already exists, so the copy always has
            // a target folder.
            Directory.CreateDirectory(station.FileDir);
            // Only the file name is kept: for example, a chosen C:\in\pdc.xml becomes
            // FileDir\pdc.xml, and a file of that name already there is overwritten.
            string destination = Path.Combine(station.FileDir, Path.GetFileName(source));
            // If the user picked the copy that already sits in the station folder, the copy is
            // skipped, because copying a file onto itself would fail. The paths are compared
            // ordinally, so case counts.
            if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(destination), StringComparison.Ordinal))
                File.Copy(source, destination, true);
            retreivedFile = destination;
            return true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML (*.xml)|*.xml|All files (*.*)|*.*";
                // Only an OK result replaces the typed path. Cancelling leaves the text as it was.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtBxFileName.Text = dialog.FileName;
            }
        }

        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            try
            {
                // On false the dialog stays open so another file can be tried. Setting
                // DialogResult is what closes the modal form.
                if (Retrieve())
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// btnRetrieve has no DialogResult of its own, so Enter (AcceptButton) closes the form only
        /// through the handler's success. btnCancel's Cancel result makes Esc and the button close
        /// the form directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFileName = new Label();
            this.txtBxFileName = new TextBox();
            this.btnBrowse = new Button();
            this.btnRetrieve = new Button();
            this.btnCancel = new Button();

            this.lblFileName.Text = Resource.filename;
            this.lblFileName.Location = new Point(12, 18);
            this.lblFileName.Size = new Size(80, 20);
            this.txtBxFileName.Name = "txtBxFileName";
            this.txtBxFileName.Location = new Point(95, 15);
            this.txtBxFileName.Size = new Size(260, 20);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new Point(360, 14);
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnRetrieve.Name = "btnRetrieve";
            this.btnRetrieve.Text = "Retrieve";
            this.btnRetrieve.Location = new Point(234, 55);
            this.btnRetrieve.Click += new EventHandler(this.btnRetrieve_Click);
            this.btnCancel.Text = Resource.cancel;
            this.btnCancel.Location = new Point(315, 55);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtBxFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnRetrieve);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnRetrieve;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 92);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Retrieve";
            this.Name = "fclsRetrieveC37118Profile";
        }
    }
}
