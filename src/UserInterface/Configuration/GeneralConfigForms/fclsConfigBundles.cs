using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.Configuration;

namespace EasyConnect.UserInterface.Configuration.GeneralConfigForms
{
    /// <summary>
    /// Lists the configuration bundles uploaded for the device (id, date, file name, serial
    /// number, user); on OK the main window gets the id of the bundle chosen.
    /// </summary>
    public class fclsConfigBundles : Form
    {
        private fclsConfigurator configurator;
        private ListView lvFiles;
        private Button btnOpen;
        private Button btnCancel;

        public fclsConfigBundles(List<string[]> bundles, fclsConfigurator configurator)
        {
            this.configurator = configurator;
            InitializeComponent();
            foreach (string[] file in bundles)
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
            this.lvFiles.Columns.Add("Date", 150);
            this.lvFiles.Columns.Add("File Name", 180);
            this.lvFiles.Columns.Add("Serial Number", 110);
            this.lvFiles.Columns.Add("User", 100);
            this.lvFiles.Location = new Point(12, 12);
            this.lvFiles.Size = new Size(640, 260);
            this.lvFiles.DoubleClick += new EventHandler(this.btnOpen_Click);
            this.btnOpen.Text = "Apply";
            this.btnOpen.Location = new Point(496, 282);
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(577, 282);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lvFiles, btnOpen, btnCancel });
            this.CancelButton = this.btnCancel;
            this.Text = "Configuration Bundles";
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
            configurator.setConfBundleID(lvFiles.SelectedItems[0].Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
