/*
 * Shows a small dialog that asks for a tag name and saves a revision of the device under it. A
 * name that is blank after trimming, or already in the device's revisions, gets a warning and
 * leaves the dialog open. A failure while tagging shows the exception message and also leaves the
 * dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.FileVersioning;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Asks for the tag name of a new revision of a device and saves the revision under it.
    /// </summary>
    public class fclsRevisionConfig : Form
    {
        /// <summary>
        /// Given once at construction; both the duplicate check and the tagging use this ID.
        /// </summary>
        private string deviceID;
        private Label lblTagName;
        private TextBox txtTagName;
        private Button btnSave;
        private Button btnCancel;

        public fclsRevisionConfig(string deviceID)
        {
            this.deviceID = deviceID;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTagName = new Label();
            this.txtTagName = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.lblTagName.Text = "Revision tag name";
            this.lblTagName.Location = new Point(12, 18);
            this.lblTagName.Size = new Size(120, 23);
            this.txtTagName.Location = new Point(140, 15);
            this.txtTagName.Size = new Size(180, 23);
            this.txtTagName.MaxLength = 15;
            this.btnSave.Text = "Save";
            this.btnSave.Location = new Point(164, 55);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(245, 55);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lblTagName);
            this.Controls.Add(this.txtTagName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.Text = "Save Revision";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(334, 92);
        }

        /// <summary>
        /// The tag names a revision of the device, so it must be given and not be taken yet.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimmed first, so "  v1 " is checked and saved as "v1".
            string tagName = txtTagName.Text.Trim();
            if (tagName.Length == 0)
            {
                MessageBox.Show("Enter a tag name for the revision.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Revision revObj = RevisionController.listAllRevisons(deviceID);
            // When no revision list comes back, any non-empty name is accepted.
            if (revObj != null && revObj.RevisionsCollection.ContainsKey(tagName))
            {
                MessageBox.Show("A revision with this tag name already exists.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                RevisionController.tagDevice(deviceID, tagName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes a modal dialog, and OK is set only after tagging
            // succeeds.
            this.DialogResult = DialogResult.OK;
        }
    }
}
