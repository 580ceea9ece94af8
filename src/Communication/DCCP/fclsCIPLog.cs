/*
 * Fetches the device's CIP log for a chosen date range and saves it into a local folder. The IP is
 * prefilled from the converter of the element key, when one is found. On OK the picker dates go
 * into a CIPLogInfo, and RunOnDevice runs GetCIPLog, which copies the fixed remote file to the
 * folder under the same file name. The saved path is then shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>Fetches the cabinet immunity log of a date range into a local folder.</summary>
    internal class fclsCIPLog : Form
    {
        /// <summary>
        /// Path of the log on the device; its file name is also the name of the local copy.
        /// </summary>
        internal const string CIP_LOG_FILE = "/home/lite/out/CIPLog.txt";
        private readonly Converter converter;
        internal TextBox txtIPAddress;
        internal DateTimePicker dtpStart;
        internal DateTimePicker dtpEnd;
        internal TextBox txtFolder;
        internal Button btnOK;

        public fclsCIPLog(string elementKey, ButtonID buttonID)
        {
            // When the key yields no device ID, converter stays null: the IP box starts empty and
            // the model sent is ConverterList.NULL.
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID))
                converter = ConfigurationController.Instance().GetConverterObj(devID);
            txtIPAddress = new TextBox { Location = new Point(100, 12), Width = 160, Text = converter != null ? converter.GetLANIP() : string.Empty };
            // The range starts seven days before today and ends at the moment the form opens.
            dtpStart = new DateTimePicker { Location = new Point(100, 42), Width = 160, Value = DateTime.Today.AddDays(-7) };
            dtpEnd = new DateTimePicker { Location = new Point(100, 72), Width = 160 };
            txtFolder = new TextBox { Location = new Point(100, 102), Width = 220, Text = Path.GetTempPath() };
            btnOK = new Button { Text = "OK", Location = new Point(245, 135) };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true }, txtIPAddress,
                new Label { Text = "From", Location = new Point(12, 45), AutoSize = true }, dtpStart,
                new Label { Text = "To", Location = new Point(12, 75), AutoSize = true }, dtpEnd,
                new Label { Text = "Save to", Location = new Point(12, 105), AutoSize = true }, txtFolder, btnOK });
            Text = "CIP log";
            ClientSize = new Size(335, 170);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the year, month and day of each picker are passed on, so the time of day
                // chosen in the pickers has no effect.
                DCCPCommnDefinitions.CIPLogInfo info = new DCCPCommnDefinitions.CIPLogInfo(dtpStart.Value.Year, dtpStart.Value.Month, dtpStart.Value.Day,
                    dtpEnd.Value.Year, dtpEnd.Value.Month, dtpEnd.Value.Day);
                // For example, a folder of C:\Temp gives C:\Temp\CIPLog.txt as the local copy.
                string local = Path.Combine(txtFolder.Text, Path.GetFileName(CIP_LOG_FILE));
                fclsRestartConfigurator.RunOnDevice(txtIPAddress.Text, converter != null ? converter.converterType : ConverterList.NULL,
                    (ctrl, consett) => ctrl.GetCIPLog(consett, info, CIP_LOG_FILE, local));
                MessageBox.Show(local, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On any failure the message is shown and the dialog stays open for another try.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
