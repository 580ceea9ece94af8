/*
 * Sends the one command named by the form's button ID to the device at the typed IP. Its static
 * RunOnDevice is the common path the other device dialogs use: connect, sign in when needed, read
 * the device data, run the given job, and always disconnect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// One device command for the selected device: restart, start or stop the firmware, apply
    /// the configuration or delete the device database. The button ID that opened the form is
    /// the command sent.
    /// </summary>
    internal class fclsRestartConfigurator : Form
    {
        private readonly ButtonID buttonID;
        private readonly Converter converter;
        internal TextBox txtIPAddress;
        internal Button btnOK;
        internal Button btnCancel;
        internal Label lblStatus;

        /// <summary>
        /// The element key leads to a device ID and then to a converter; with no converter, the IP
        /// box starts empty and the model is NULL.
        /// </summary>
        public fclsRestartConfigurator(string elementKey, ButtonID buttonID)
        {
            this.buttonID = buttonID;
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID))
                converter = ConfigurationController.Instance().GetConverterObj(devID);
            InitializeComponent();
            if (converter != null)
                txtIPAddress.Text = converter.GetLANIP();
        }

        /// <summary>
        /// The title comes from the button ID with its VELDARIO_ prefix removed and underscores
        /// turned into spaces; for example, VELDARIO_SYNCDB_MONITOR becomes "SYNCDB MONITOR".
        /// </summary>
        private void InitializeComponent()
        {
            Label lblIP = new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true };
            txtIPAddress = new TextBox { Location = new Point(100, 12), Width = 160 };
            lblStatus = new Label { Location = new Point(12, 45), Size = new Size(300, 30) };
            btnOK = new Button { Text = "OK", Location = new Point(150, 80) };
            btnCancel = new Button { Text = "Cancel", Location = new Point(235, 80), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblIP, txtIPAddress, lblStatus, btnOK, btnCancel });
            Text = buttonID.ToString().Replace("VELDARIO_", "").Replace('_', ' ');
            ClientSize = new Size(320, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ConverterList model = converter != null ? converter.converterType : ConverterList.NULL;
            try
            {
                RunOnDevice(txtIPAddress.Text, model, (ctrl, consett) => ctrl.SendSimpleCommand(consett, buttonID));
                lblStatus.Text = Text + ": done.";
                // The firmware log records the command title, the model and the IP once the
                // command has gone through.
                new DCCPCommnController().loggingFirmware(Text + " done at " + model + " : " + txtIPAddress.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the message appears both in the label and in a box, and the form
                // stays open.
                lblStatus.Text = ex.Message;
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Connects, asks for the user when the link needs it, checks the model and runs the job;
        /// the link is closed on every path. False when the user cancels the sign-in.
        /// </summary>
        internal static bool RunOnDevice(string ipAddress, ConverterList model, Action<DCCPCommnController, ConnectionSettings> job)
        {
            DCCPCommnController ctrl = new DCCPCommnController();
            // The third setting is true only when a model is known, so ConverterList.NULL turns it
            // off.
            ConnectionSettings consett = new ConnectionSettings(ipAddress, true, model != ConverterList.NULL, true, model);
            try
            {
                ctrl.Connect(consett);
                // Sign-in is asked only when the link is secure and requires authentication.
                if (consett.IsSecureCommn && consett.ChkAuthentication)
                {
                    fclsAuthenticate auth = new fclsAuthenticate(consett);
                    // Returning false here still passes through the finally block, so the link is
                    // closed.
                    if (auth.ShowDialog() != DialogResult.OK)
                        return false;
                }
                // The device data is read before the job runs, on the same connection settings the
                // job receives.
                ctrl.GetDeviceData(consett);
                job(ctrl, consett);
                return true;
            }
            finally
            {
                // Runs on success, on a cancelled sign-in and on any exception, so no caller needs
                // to disconnect.
                ctrl.DisConnect(consett);
            }
        }
    }
}
