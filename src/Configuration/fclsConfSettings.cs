/*
 * Modal dialog that loads the stored timeout and retry strings, clamps their parsed values into
 * the spinner ranges, and on OK writes both back as integer strings and saves them; Cancel closes
 * without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Properties;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The communication settings of the CoAP exchanges with the newer models: the time-out of a
    /// request and the number of retransmissions, kept in the user settings.
    /// </summary>
    public class fclsConfSettings : Form
    {
        private Label lblTimeOut;
        private Label lblRetries;
        private NumericUpDown numTimeOut;
        private NumericUpDown numRetries;
        private Button btnOK;
        private Button btnCancel;

        public fclsConfSettings()
        {
            // Must run first so the Minimum and Maximum limits exist before stored values are
            // clamped.
            InitializeComponent();
            int value;
            // Clamping avoids the exception an out-of-range Value raises: a stored 700000 becomes
            // 600000, and unparseable text leaves the spinner unchanged.
            if (int.TryParse(Settings.Default.coapTimeOut, out value))
                numTimeOut.Value = Math.Max(numTimeOut.Minimum, Math.Min(numTimeOut.Maximum, value));
            if (int.TryParse(Settings.Default.coapRetries, out value))
                numRetries.Value = Math.Max(numRetries.Minimum, Math.Min(numRetries.Maximum, value));
        }

        private void InitializeComponent()
        {
            this.lblTimeOut = new Label();
            this.lblRetries = new Label();
            this.numTimeOut = new NumericUpDown();
            this.numRetries = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblTimeOut.Text = "Time-out (msec)";
            this.lblTimeOut.Location = new Point(12, 18);
            this.lblTimeOut.Size = new Size(130, 23);
            this.numTimeOut.Minimum = 100;
            this.numTimeOut.Maximum = 600000;
            this.numTimeOut.Location = new Point(150, 15);
            this.lblRetries.Text = "Retransmissions";
            this.lblRetries.Location = new Point(12, 48);
            this.lblRetries.Size = new Size(130, 23);
            this.numRetries.Minimum = 0;
            this.numRetries.Maximum = 20;
            this.numRetries.Location = new Point(150, 45);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(164, 85);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(245, 85);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lblTimeOut, numTimeOut, lblRetries, numRetries, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Text = "Communication Settings";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(334, 122);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.coapTimeOut = ((int)numTimeOut.Value).ToString();
            Settings.Default.coapRetries = ((int)numRetries.Value).ToString();
            Settings.Default.Save();
            // Set only after Save, so the dialog closes with the settings already persisted.
            this.DialogResult = DialogResult.OK;
        }
    }
}
