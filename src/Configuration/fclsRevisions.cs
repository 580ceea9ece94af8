/*
 * Shows a device's revisions as tag-name and time-stamp rows and loads the one chosen. The
 * constructor leaves the list empty, so the owner must call populateRevisionsList before showing
 * it. Load, or a double-click, passes the selected tag and the configurator to RevisionController.
 * Success closes the dialog with OK. Any exception is shown, and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.FileVersioning;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Lists the saved revisions of a device and loads the one chosen back into the
    /// configuration.
    /// </summary>
    public class fclsRevisions : Form
    {
        private fclsConfigurator configurator;
        private Revision revObj;
        private ListView lvRevisions;
        private Button btnLoad;
        private Button btnClose;

        public fclsRevisions(fclsConfigurator configurator, Revision revObj)
        {
            this.configurator = configurator;
            this.revObj = revObj;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lvRevisions = new ListView();
            this.btnLoad = new Button();
            this.btnClose = new Button();
            this.lvRevisions.View = View.Details;
            this.lvRevisions.FullRowSelect = true;
            this.lvRevisions.MultiSelect = false;
            this.lvRevisions.HideSelection = false;
            this.lvRevisions.Columns.Add("Tag Name", 160);
            this.lvRevisions.Columns.Add("Time Stamp", 180);
            this.lvRevisions.Location = new Point(12, 12);
            this.lvRevisions.Size = new Size(360, 200);
            this.lvRevisions.DoubleClick += new EventHandler(this.btnLoad_Click);
            this.btnLoad.Text = "Load";
            this.btnLoad.Location = new Point(216, 222);
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new Point(297, 222);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lvRevisions);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.Text = "Revisions";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(384, 257);
        }

        public void populateRevisionsList()
        {
            // Cleared first so that calling this again does not duplicate the rows.
            lvRevisions.Items.Clear();
            foreach (KeyValuePair<string, string> revision in revObj.RevisionsCollection)
            {
                lvRevisions.Items.Add(new ListViewItem(new string[] { revision.Key, revision.Value }));
            }
            // The first row is preselected so that Load works at once.
            if (lvRevisions.Items.Count > 0)
                lvRevisions.Items[0].Selected = true;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (lvRevisions.SelectedItems.Count == 0)
                return;
            // An item's Text is its first column, the tag name, which is the key the revision is
            // loaded by.
            string tagName = lvRevisions.SelectedItems[0].Text;
            try
            {
                RevisionController.loadRevision(configurator, revObj.DeviceID, tagName);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
