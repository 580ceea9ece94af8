/*
 * Edits the cloud server address and port kept in the application's user settings. The boxes are
 * loaded from Settings.Default when the form opens, and OK checks them and saves them back. Cancel
 * or a failed check leaves the stored values unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Properties;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The address and port of the cloud server that the events and alarms settings hand to the
    /// devices, kept in the user settings.
    /// </summary>
    public class fclsCloudSettings : Form
    {
        private Label lblAddress;
        private Label lblPort;
        private TextBox txtAddress;
        private TextBox txtPort;
        private Button btnOK;
        private Button btnCancel;

        public fclsCloudSettings()
        {
            InitializeComponent();
            txtAddress.Text = Settings.Default.CloudAddress;
            // The port is stored as a string, so it is shown as stored and parsed only on OK.
            txtPort.Text = Settings.Default.CloudPortNumber;
        }

        private void InitializeComponent()
        {
            this.lblAddress = new Label();
            this.lblPort = new Label();
            this.txtAddress = new TextBox();
            this.txtPort = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblAddress.Text = "Cloud address";
            this.lblAddress.Location = new Point(12, 18);
            this.lblAddress.Size = new Size(110, 23);
            this.txtAddress.Location = new Point(130, 15);
            this.txtAddress.Size = new Size(190, 23);
            this.lblPort.Text = "Port number";
            this.lblPort.Location = new Point(12, 48);
            this.lblPort.Size = new Size(110, 23);
            this.txtPort.Location = new Point(130, 45);
            this.txtPort.Size = new Size(80, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(164, 85);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(245, 85);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lblAddress, txtAddress, lblPort, txtPort, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Text = "Cloud Settings";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(334, 122);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int port;
            // The address must not be blank, and the port must be a whole number from 1 to 65535;
            // "8080" passes, while "0", "70000" and "80a" are refused.
            if (txtAddress.Text.Trim().Length == 0 || !int.TryParse(txtPort.Text.Trim(), out port) || port < 1 || port > 65535)
            {
                MessageBox.Show("Enter the cloud address and a port number from 1 to 65535.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Settings.Default.CloudAddress = txtAddress.Text.Trim();
            // The parsed number is stored, so an entry of " 0080" is saved as "80".
            Settings.Default.CloudPortNumber = port.ToString();
            // Save writes the values to the user settings; without it they would last only for
            // this run.
            Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
        }
    }
}
