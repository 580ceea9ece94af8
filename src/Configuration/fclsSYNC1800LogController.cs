/*
 * Resizable viewer for a log file picked by the user. The Open Log button shows a file dialog
 * filtered to .log and .txt files, with all files as a fallback. The whole chosen file goes
 * read-only into a scrolling, non-wrapping text box, replacing any earlier content. The file name
 * is added to the title.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Shows a log file read from a SYNC1800-series modem.
    /// </summary>
    public class fclsSYNC1800LogController : Form
    {
        private Button btnOpen;
        private TextBox txtLog;

        public fclsSYNC1800LogController()
        {
            this.btnOpen = new Button();
            this.txtLog = new TextBox();
            this.btnOpen.Text = "Open Log";
            this.btnOpen.Dock = DockStyle.Top;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.WordWrap = false;
            this.txtLog.Dock = DockStyle.Fill;
            this.Controls.Add(this.txtLog);
            // The Fill box is added before the Top button, so the button takes its strip first and
            // the box fills what is left; in the other order the box would lie under the button.
            this.Controls.Add(this.btnOpen);
            this.Text = "SYNC1800 Log";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(640, 420);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The using block disposes the file dialog however the user leaves it.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Log Files(*.log;*.txt)|*.log;*.txt|All Files(*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Reads the whole file at once; each open replaces what was shown before.
                    txtLog.Text = File.ReadAllText(dialog.FileName);
                    this.Text = "SYNC1800 Log - " + Path.GetFileName(dialog.FileName);
                }
            }
        }
    }
}
