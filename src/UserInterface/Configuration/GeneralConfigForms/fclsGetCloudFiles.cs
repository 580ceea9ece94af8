using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration;

namespace EasyConnect.UserInterface.Configuration.GeneralConfigForms
{
    /// <summary>
    /// Lists the configuration files of the user's cloud repository (id, name, upload time,
    /// version, description); on OK the main window gets the id of the file chosen.
    /// </summary>
    public class fclsGetCloudFiles : Form
    {
        private fclsConfigurator configurator;
        private ListView lvFiles;
        private Button btnOpen;
        private Button btnCancel;

        public fclsGetCloudFiles(List<string[]> fileDetails, fclsConfigurator configurator)
        {
            this.configurator = configurator;
            InitializeComponent();
            foreach (string[] file in fileDetails)
            {
                ListViewItem item = new ListViewItem(file);
                lvFiles.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.lvFiles = new ListView();
            this.btnOpen = new Button();
            this.btnCancel = new Button();
            this.lvFiles.View = View.Details;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.MultiSelect = false;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Columns.Add("Id", 60);
            this.lvFiles.Columns.Add("File Name", 180);
            this.lvFiles.Columns.Add("Uploaded", 150);
            this.lvFiles.Columns.Add("Version", 80);
            this.lvFiles.Columns.Add("Description", 160);
            this.lvFiles.Location = new Point(12, 12);
            this.lvFiles.Size = new Size(640, 260);
            this.lvFiles.DoubleClick += new EventHandler(this.btnOpen_Click);
            this.btnOpen.Text = "Open";
            this.btnOpen.Location = new Point(496, 282);
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(577, 282);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lvFiles, btnOpen, btnCancel });
            this.CancelButton = this.btnCancel;
            this.Text = "Cloud Repository";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(664, 317);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lvFiles.SelectedItems.Count == 0)
                return;
            configurator.setCloudFileID(lvFiles.SelectedItems[0].Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
