/*
 * Asks where the log of one traffic-monitor channel is written, proposing ChannelN.log in the temp
 * folder. On OK the path goes into the log4net global property named after the channel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// Asks where the traffic monitor writes the log of one channel; the file goes to the log4net
    /// property LogFileName1 or LogFileName2 that the log appenders read.
    /// </summary>
    internal class fclsLogSettings : Form
    {
        private readonly int channel;
        internal TextBox txtFileName;
        internal Button btnOK;

        /// <summary>
        /// msg receives the proposed default path during construction, before the user can change
        /// it.
        /// </summary>
        public fclsLogSettings(int channel, ref string msg)
        {
            this.channel = channel;
            txtFileName = new TextBox { Location = new Point(12, 12), Width = 260, Text = Path.Combine(Path.GetTempPath(), "Channel" + channel + ".log") };
            Button btnBrowse = new Button { Text = "...", Location = new Point(278, 10), Width = 30 };
            btnBrowse.Click += (s, e) => { using (SaveFileDialog d = new SaveFileDialog()) { d.FileName = txtFileName.Text; if (d.ShowDialog() == DialogResult.OK) txtFileName.Text = d.FileName; } };
            btnOK = new Button { Text = "OK", Location = new Point(233, 45) };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { txtFileName, btnBrowse, btnOK });
            Text = "Log settings";
            ClientSize = new Size(320, 80);
            StartPosition = FormStartPosition.CenterParent;
            msg = txtFileName.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A path with no file name, such as an empty box or one ending in a folder separator,
            // does nothing and the dialog stays open.
            if (string.IsNullOrEmpty(Path.GetFileName(txtFileName.Text)))
                return;
            // For example, channel 2 sets LogFileName2.
            log4net.GlobalContext.Properties["LogFileName" + channel] = txtFileName.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
