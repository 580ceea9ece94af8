/*
 * Shows rows in a single-selection details view; the open button or a double click passes the
 * first cell of the selected row to the callback a derived form supplies, then closes the dialog
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.UserInterface.Configuration.GeneralConfigForms
{
    /// <summary>
    /// A list of files kept for the user or the device, one row each with the file's id first; on
    /// OK (or a double click) the id of the chosen row is handed on.
    /// </summary>
    public class fclsCloudFileList : Form
    {
        private readonly Action<string> choose;
        private ListView lvFiles;
        private Button btnOpen;
        private Button btnCancel;

        protected fclsCloudFileList(List<string[]> rows, string title, string openText, string[] columns, int[] widths, Action<string> choose)
        {
            this.choose = choose;
            InitializeComponent(title, openText);
            // widths is read at the same index as columns, so it needs at least as many entries.
            for (int i = 0; i < columns.Length; i++)
                lvFiles.Columns.Add(columns[i], widths[i]);
            foreach (string[] row in rows)
                lvFiles.Items.Add(new ListViewItem(row));
        }

        private void InitializeComponent(string title, string openText)
        {
            this.lvFiles = new ListView();
            this.btnOpen = new Button();
            this.btnCancel = new Button();
            this.lvFiles.View = View.Details;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.MultiSelect = false;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Location = new Point(12, 12);
            this.lvFiles.Size = new Size(640, 260);
            this.lvFiles.DoubleClick += new EventHandler(this.btnOpen_Click);
            this.btnOpen.Text = openText;
            this.btnOpen.Location = new Point(496, 282);
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(577, 282);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lvFiles, btnOpen, btnCancel });
            this.CancelButton = this.btnCancel;
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(664, 317);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // With no row selected nothing happens and the dialog stays open.
            if (lvFiles.SelectedItems.Count == 0)
                return;
            choose(lvFiles.SelectedItems[0].Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
