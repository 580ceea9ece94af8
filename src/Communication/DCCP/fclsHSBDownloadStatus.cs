using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// Result of a hot-standby download: the log lines of each device (table of IP address to
    /// its List&lt;HSBDownloadLog&gt;). Its caller reads DialogResult right after creating it,
    /// so the window is shown, modally, by the constructor; with the apply button, OK there
    /// asks for the configuration to be applied.
    /// </summary>
    internal class fclsHSBDownloadStatus : Form
    {
        internal ListView lstVwStatus;
        internal Button btnApply;
        internal Button btnClose;

        public fclsHSBDownloadStatus(Hashtable statusTable, bool isShowApplyBtn)
        {
            lstVwStatus = new ListView { Location = new Point(12, 12), Size = new Size(460, 200), View = View.Details, FullRowSelect = true };
            lstVwStatus.Columns.Add("Device", 120);
            lstVwStatus.Columns.Add("Status", 320);
            btnApply = new Button { Text = "Apply", Location = new Point(310, 220), DialogResult = DialogResult.OK, Visible = isShowApplyBtn };
            btnClose = new Button { Text = "Close", Location = new Point(395, 220), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstVwStatus, btnApply, btnClose });
            Text = "Download status";
            ClientSize = new Size(485, 255);
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnClose;

            foreach (DictionaryEntry entry in statusTable)
            {
                List<HSBDownloadLog> log = entry.Value as List<HSBDownloadLog>;
                if (log == null || log.Count == 0)
                {
                    lstVwStatus.Items.Add(new ListViewItem(new[] { entry.Key.ToString(), string.Empty }));
                    continue;
                }
                foreach (HSBDownloadLog line in log)
                {
                    ListViewItem item = new ListViewItem(new[] { entry.Key.ToString(), line.message });
                    item.ForeColor = line.msgType == 0 ? Color.Red : Color.Black;
                    lstVwStatus.Items.Add(item);
                }
            }
            ShowDialog();
        }
    }
}
