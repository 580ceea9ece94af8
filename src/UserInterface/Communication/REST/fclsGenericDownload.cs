/*
 * Lets the user confirm the device and model for a download of one configuration element, then
 * opens the download form that matches the selected model. The constructor lists every converter
 * device in the configuration and preselects the one whose device ID matches the element's. The
 * click handler branches only on the selected model; both download forms get the element key the
 * form was opened with.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.Communication.DCCP;
using EasyConnect.Communication.DCCP.VersionInformation;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.UserInterface.Communication.REST
{
    /// <summary>
    /// The download of the advanced mode: pick the device and its model, optionally an update
    /// package, then send the configuration (SYNC1811 through its own CoAP/serial form, the
    /// others through the DCCP download form).
    /// </summary>
    public class fclsGenericDownload : Form
    {
        /// <summary>
        /// The key this form was opened for; it, not the device picked in the list, is what both
        /// download forms receive.
        /// </summary>
        private readonly string elementKey;
        /// <summary>
        /// Stays null unless something sets it; its value at click time is handed to
        /// fclsDownloadFiles.
        /// </summary>
        public UpdatePacakgeInfo updatePkgInfo;
        public ComboBox cmbDeviceName;
        public ComboBox cmbDeviceModel;
        internal Button btnPackage;
        internal Button btnDownload;

        public fclsGenericDownload(string elementKey)
        {
            this.elementKey = elementKey;
            cmbDeviceName = new ComboBox { Location = new Point(110, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbDeviceModel = new ComboBox { Location = new Point(110, 42), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            btnPackage = new Button { Text = "Update package...", Location = new Point(12, 80), Width = 120 };
            btnDownload = new Button { Text = "Download", Location = new Point(235, 80) };
            // The chooser is given this form, so it can reach the public fields above.
            btnPackage.Click += (s, e) => new fclsUpdatePackageChooser(this).ShowDialog(this);
            btnDownload.Click += btnDownload_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Device", Location = new Point(12, 15), AutoSize = true }, cmbDeviceName,
                new Label { Text = "Model", Location = new Point(12, 45), AutoSize = true }, cmbDeviceModel, btnPackage, btnDownload });
            Text = "Download";
            ClientSize = new Size(325, 115);
            StartPosition = FormStartPosition.CenterParent;

            // The device part of the element key, compared below with each converter's own key to
            // find the device to preselect.
            string devID = KeyGenerator.GetDeviceID(elementKey);
            foreach (GenericObject obj in ConfigurationController.Instance().GetAllDevices())
            {
                Converter conv = obj as Converter;
                if (conv == null) continue;
                // Device names are added without a duplicate check, while the model list below
                // keeps each converter type once.
                cmbDeviceName.Items.Add(conv.displayName);
                if (!cmbDeviceModel.Items.Contains(conv.converterType.ToString()))
                    cmbDeviceModel.Items.Add(conv.converterType.ToString());
                // When several converters share the device ID, the last one met stays selected.
                if (KeyGenerator.GetDeviceID(conv.Elementkey) == devID)
                {
                    cmbDeviceName.SelectedItem = conv.displayName;
                    cmbDeviceModel.SelectedItem = conv.converterType.ToString();
                }
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // With no model selected, Convert.ToString gives an empty string, so the else
                // branch runs.
                if (Convert.ToString(cmbDeviceModel.SelectedItem) == ConverterList.SYNC1811.ToString())
                    new fclsSYNC1800Download(elementKey, this, 1).ShowDialog(this);
                else
                    // The update package chosen here goes with the download.
                    new fclsDownloadFiles(elementKey) { updatePkgInfo = updatePkgInfo }.ShowDialog(this);
            }
            catch (Exception ex)
            {
                // An error from building or showing either download form is reported with this
                // form's title instead of propagating.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
