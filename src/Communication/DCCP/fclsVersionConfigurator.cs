/*
 * Reads the version block of a device through RunOnDevice and shows it as labelled lines. The IP
 * is prefilled from the element key's converter. The job lambda writes the result into a captured
 * local, which is formatted after the link has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>Reads and shows the version block of the selected device.</summary>
    internal class fclsVersionConfigurator : Form
    {
        private readonly Converter converter;
        internal TextBox txtIPAddress;
        internal TextBox txtVersion;
        internal Button btnGet;

        public fclsVersionConfigurator(string elementKey, ButtonID buttonID)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID))
                converter = ConfigurationController.Instance().GetConverterObj(devID);
            txtIPAddress = new TextBox { Location = new Point(100, 12), Width = 160, Text = converter != null ? converter.GetLANIP() : string.Empty };
            btnGet = new Button { Text = "Get", Location = new Point(270, 10) };
            txtVersion = new TextBox { Location = new Point(12, 45), Size = new Size(335, 150), Multiline = true, ReadOnly = true };
            btnGet.Click += btnGet_Click;
            Controls.AddRange(new Control[] { new Label { Text = "IP address", Location = new Point(12, 15), AutoSize = true }, txtIPAddress, btnGet, txtVersion });
            Text = "Version information";
            ClientSize = new Size(360, 210);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays null when the sign-in is cancelled, which leaves the text box as it was.
                VersionResultParameter version = null;
                fclsRestartConfigurator.RunOnDevice(txtIPAddress.Text, converter != null ? converter.converterType : ConverterList.NULL,
                    (ctrl, consett) => version = ctrl.GetVersionInfo(consett));
                // Master protocols and modules are decoded from both the master mask and the
                // extended master mask; slave protocols use the slave mask with 0 as the extended
                // part.
                if (version != null)
                    txtVersion.Text = "Product: " + version.productName + Environment.NewLine
                        + "Firmware: " + version.gpcVersion + Environment.NewLine
                        + "DCCP: " + version.dccpVersion + Environment.NewLine
                        + "Compiled: " + version.compileDate + Environment.NewLine
                        + "Masters: " + version.numMaster + ", slaves: " + version.numSlave + ", serial ports: " + version.numComPorts + Environment.NewLine
                        + "Master protocols: " + VersionInfoDetails.SupportedProtocols(version.supMaster, version.supMasterExtended, ChannelType.Master) + Environment.NewLine
                        + "Slave protocols: " + VersionInfoDetails.SupportedProtocols(version.supSlave, 0, ChannelType.Slave) + Environment.NewLine
                        + "Modules: " + VersionInfoDetails.SupportedModules(version.supMaster, version.supMasterExtended);
            }
            catch (Exception ex)
            {
                // Errors leave the form open so the user can correct the IP and try again.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
